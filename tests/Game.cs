using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the level of the start afresh, as the game does, and plays it step by step.
public abstract class Game
{
    /// <summary>
    /// This runs before every test, so the time scale is reset here because death tests leave it at
    /// zero.
    /// </summary>
    protected Game()
    {
        Time.timeScale = 1;
        Level.Load();
        Level.Play(1);
    }

    protected static GameObject Obj(string name) => Engine.Get(name);
    protected static T Of<T>(string name) => Obj(name).GetComponent<T>();
    protected static float X(string name) => Obj(name).transform.position.x;
    protected static void Put(string name, float x, float y = 0.5f) => Obj(name).transform.position = new Vector3(x, y, 0);
    protected static GameObject Newest => Engine.objects[Engine.objects.Count - 1];
}
