// A plain stand-in for the Unity engine, not the engine: the components, UI and scene loading that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1;
    }

    // A box of the given size around the object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX, flipY;
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip, played;
        public void Play() => played = clip;
    }

    public class PointEffector2D : Component { }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    // Slides its body along x between min and max while useMotor is on.
    public class SliderJoint2D : Component
    {
        public bool useMotor;
        public JointMotor2D motor;
        public float min, max;
    }

    // Keeps its parameters; events maps a parameter to the methods its clip calls when it is set.
    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly Dictionary<string, string[]> events = new Dictionary<string, string[]>();

        public void SetTrigger(string name) => Play(name, true, true);
        public void SetBool(string name, bool value) => Play(name, value, value);
        public void SetInteger(string name, int value) => Play(name, value, value != 0);

        void Play(string name, object value, bool plays)
        {
            parameters[name] = value;
            if (plays && events.TryGetValue(name, out var methods)) Engine.events.Add((gameObject, methods));
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // The host adds the code that builds each scene.
    public static class SceneManager
    {
        public static readonly List<Action> scenes = new List<Action>();
        static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Clear();
            active = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }
    }
}
