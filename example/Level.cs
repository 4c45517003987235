// The game's one level, listed in code as its scene file would list it: every script of src/, wired as the scene wires it.
// Sprites and clips are blank placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Registers Build as scene 0 and loads it. LoadScene empties every list of Engine before Build
    /// runs, so a second Load starts the level over.
    /// </summary>
    public static void Load()
    {
        SceneManager.scenes.Clear();
        SceneManager.scenes.Add(Build);
        SceneManager.LoadScene(0);
    }

    // Holds Horizontal for the given steps, and presses a button in the first.
    public static void Play(int steps, float horizontal = 0, string button = null)
    {
        // The axis is held for every step and reset to 0 afterwards, so a later wait sees no
        // input. The button goes into Input.pressed, which each Engine.Step empties at its end, so
        // it counts as pressed in the first step only. Play(10, 1) moves right for ten steps of
        // 0.02 s each at timeScale 1, 0.2 s in all.
        Input.axes[GlobalStringVar.HORIZONTAL_AXIS] = horizontal;
        if (button != null) Input.pressed.Add(button);
        for (int i = 0; i < steps; i++) Engine.Step();
        Input.axes[GlobalStringVar.HORIZONTAL_AXIS] = 0;
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. FirePointR at
    /// 0.8 under the player at (0, 0.5) sits at world (0.8, 0.5).
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Boxes are triggers unless told otherwise. In Engine's physics, a solid box stops a moving
    /// body only when its own object has no Rigidbody2D, as with Ground.
    /// </summary>
    static Collider2D Box(GameObject go, float width, float height, bool isTrigger = true)
    {
        var box = go.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return box;
    }

    // A sprite and a rigid body.
    static void Body(GameObject go, float gravityScale)
    {
        go.AddComponent<SpriteRenderer>();
        // A gravity scale of 0 keeps bullets, enemies and the platform from falling. The player's
        // 2 takes 9.81 × 2 × 0.02 ≈ 0.39 off its vertical speed each step.
        go.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
    }

    /// <summary>
    /// Reuses an Animator already on the object, so two calls on one object share it. Setting the
    /// parameter later queues these method names, and the next Engine.Step sends them in order to
    /// the object's components. A second call with the same parameter replaces the earlier list.
    /// </summary>
    static void Clip(GameObject go, string parameter, params string[] events)
    {
        (go.GetComponent<Animator>() ?? go.AddComponent<Animator>()).events[parameter] = events;
    }

    static Health Life(GameObject go, float max, float invulnerability)
    {
        var health = go.AddComponent<Health>();
        health.maxHealth = max;
        health.invulnerabilityTimer = invulnerability;
        health.flickerCycle = 0.1f;
        return health;
    }

    // A Shooter with its own bullet prefab and a fire point on each side.
    static void Gun(GameObject go, float fireSpeed, bool isPlayer)
    {
        // The bullet is made with inScene false, so it stays out of Engine.objects and gets no
        // Awake, Update or physics. Only its Instantiate copies enter the scene, such as
        // PlayerBullet(Clone), and they keep the Projectil tag.
        var bullet = new GameObject(go.name + "Bullet", false) { tag = "Projectil" };
        bullet.AddComponent<DamagDiller>().Set("damag", 1f);
        Body(bullet, 0);
        Box(bullet, 0.3f, 0.3f);
        // Set writes each named field by reflection, so a name that matches no field throws while
        // the scene is built. The fire points are children, so they move with the shooter.
        go.AddComponent<Shooter>().Set("bullet", bullet).Set("fireSpeed", fireSpeed).Set("isPlayer", isPlayer)
            .Set("firePointR", Make("FirePointR", 0.8f, 0, go).transform).Set("firePointL", Make("FirePointL", -0.8f, 0, go).transform);
    }

    /// <summary>
    /// Stoppers come in pairs around each walking enemy: 25 and 35 around the one at 30, and 40 and
    /// 50 around the one at 45.
    /// </summary>
    static void Stopper(float x) => Box(Make("EnemyStopper", x, 0.5f, tag: "EnemyStopper"), 0.2f, 1);

    /// <summary>
    /// Runs inside LoadScene after Engine.Clear, and objects enter Engine.objects in the order made
    /// here, which is the order of every Broadcast and of the look listing. Awake and Start wait
    /// for the first Step, so every Set value below is in place when they run.
    /// </summary>
    public static void Build()
    {
        // Centred at x 45 and 110 wide, the ground spans x -10 to 100 with its top at y 0. The
        // player, 1 high at y 0.5, rests on that top.
        Box(Make("Ground", 45, -0.5f, tag: "Ground"), 110, 1, false);

        var canvas = Make("Canvas", 0, 0);
        var hud = Make("HUD", 0, 0, canvas);
        var deathScreen = Make("DeathScreen", 0, 0, canvas);
        // Starts hidden; Program reads its activeSelf to decide whether continue, restart and quit
        // apply.
        deathScreen.SetActive(false);
        var ui = canvas.AddComponent<UIStateMachine>().Set("HUD", hud).Set("DeathScreen", deathScreen);
        var crystalCount = Make("CrystalCount", 0, 0, hud);
        crystalCount.AddComponent<TextMeshProUGUI>().text = "0";

        var player = Make("Player", 0, 0.5f, tag: "Player");
        Body(player, 2);
        Box(player, 1, 1, false);
        Clip(player, "Attack", "EndAttack");
        // The feet box, centred at world y 0, overlaps the ground: 0.5 is under (0.5 + 1) / 2 =
        // 0.75. The feet object therefore gets a trigger enter on the first step.
        var feet = Make("GroundCheck", 0, -0.5f, player);
        Box(feet, 0.8f, 0.5f);
        // The curve runs straight from (-1, -1) to (1, 1) and is flat beyond, so it returns its
        // input clamped to [-1, 1]; 0.5 gives 0.5.
        player.AddComponent<PlayerMovement>().Set("speed", 5f).Set("jumpForce", 8f).Set("checkIsGraundSkript", feet.AddComponent<CheckIsGraund>())
            .Set("AnimationCurve", new AnimationCurve(new Keyframe(-1, -1), new Keyframe(1, 1)));
        player.AddComponent<PlayerInput>();
        Gun(player, 10, true);
        player.AddComponent<AttacControulere>().tеimeWindowUntilNextAttack = 0.5f;
        player.AddComponent<AudioSource>();
        player.AddComponent<AudioController>().Set("attacClip", new AudioClip { name = "Attack" });
        var health = Life(player, 5, 0.5f);
        var death = player.AddComponent<Death>().Set("isPlayer", true).Set("stateMachine", ui);
        Make("HPBar", 0, 0, hud).AddComponent<Image>().gameObject.AddComponent<HPControler>().Set("playerHP", health);
        Make("Camera", 0, 2).AddComponent<CameraMovement>().Set("playerTransform", player.transform);

        var checkPoint = Make("CheckPoint", 4, 0.5f);
        Box(checkPoint, 1, 2);
        var flashlightOn = Make("FlashlightOn", 0, 1, checkPoint);
        flashlightOn.SetActive(false);
        checkPoint.AddComponent<CheckPoint>().Set("FlashlightOn", flashlightOn).Set("FlashlightOff", Make("FlashlightOff", 0, 1, checkPoint));

        var crystals = Make("Crystals", 0, 0);
        var score = crystals.AddComponent<TotalLevelScore>().Set("allCrystalGO", crystals);
        var crystal = Make("Crystal", 7, 0.5f, crystals, "Crystal");
        Box(crystal, 0.5f, 0.5f);
        crystal.AddComponent<CrystalСontroller>().Set("CrystalUI", crystalCount).Set("totalLevelScore", score);
        var chest = Make("Chest", 9, 0.5f, crystals, "Chest");
        Box(chest, 1, 1);
        Clip(chest, "Open", "DestroyGO");
        chest.AddComponent<CrystalСontroller>().Set("CrystalUI", crystalCount).Set("totalLevelScore", score).Set("PlusCrystals", 3);

        var spikes = Make("Spikes", 12, 0.25f);
        Box(spikes, 1, 0.5f);
        spikes.AddComponent<SpikesDamag>().Set("damag", 1f);

        var marker = Make("DialogueMarker", 15, 1);
        Box(marker, 0.5f, 2);
        marker.AddComponent<DialogueSystem>().Set("movePoints", new[] { Make("MovePoint1", 18, 1).transform, Make("MovePoint2", 21, 1).transform });

        Stopper(25);
        Stopper(35);
        var kamikaze = Make("Kamikaze", 30, 0.5f);
        Body(kamikaze, 0);
        Box(kamikaze, 1, 1);
        Clip(kamikaze, "Explosion", "KillCharacter");
        kamikaze.AddComponent<Death>();
        kamikaze.AddComponent<EnemyMovementController>().Set("speed", 2f).Set("damag", 2f);

        Stopper(40);
        Stopper(50);
        var melee = Make("MeleeEnemy", 45, 0.5f, tag: "Demageable");
        Body(melee, 0);
        Box(melee, 1, 1);
        Clip(melee, "Hit", "AttakAnimTrue", "Hit", "AttakAnimFalse");
        Clip(melee, "Dead", "KillCharacter");
        melee.AddComponent<AIController>().Set("speed", 1.5f).Set("damag", 1f).Set("attackCooldown", 1.5f);
        Life(melee, 3, 0.5f);
        melee.AddComponent<Death>();

        var turret = Make("Turret", 60, 0.8f);
        turret.AddComponent<SpriteRenderer>().flipX = true;
        Clip(turret, "Attack", "Attack");
        Gun(turret, 6, false);
        turret.AddComponent<EnemiesController>().Set("timerBeforeShot", 3f);

        var trap = Make("Trap", 70, 0.5f);
        var explosion = Make("Explosion", 0, 0, trap);
        Box(explosion, 1, 1);
        explosion.AddComponent<SpriteRenderer>().enabled = false;
        explosion.AddComponent<Animator>();
        var effector = explosion.AddComponent<PointEffector2D>();
        effector.enabled = false;
        explosion.AddComponent<Exsplosijn>().Set("effecte", effector).Set("timeToExplosion", 0.5f).Set("ParentObject", trap);

        var platform = Make("SlidingPlatform", 85, 2);
        Body(platform, 0);
        Box(platform, 2, 0.3f, false);
        var slider = platform.AddComponent<SliderJoint2D>();
        // In Engine's physics, min and max are world x limits while the motor is on. At speed 2, a
        // step from 87.98 that would reach 88.02 stops at 88 with zero speed.
        slider.min = 82;
        slider.max = 88;
        platform.AddComponent<SlidingPlatformController>().Set("speed", 2f);

        // The zone spans x 100 to 110 and y -6 to -4, past the ground's right end, and gets the
        // player's Death from above.
        Box(Make("KillZone", 105, -5), 10, 2).gameObject.AddComponent<KillZone>().Set("deathScript", death);
    }
}
