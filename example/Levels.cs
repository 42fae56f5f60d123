/*
 * Builds the game's scenes by creating game objects in code and attaching the game's scripts, and
 * moves to another scene when a script asks for one. Frame runs one engine frame and only then
 * reads the request that Application.LoadLevel left behind, so a load asked for during a frame
 * starts after that frame has finished. Load empties the engine and then builds one of three
 * levels: 0 is the main menu, 1 is the level menu and 2 is the Ancient_Egypt level. Thing places
 * an object on the ground with an optional sphere collider, and Art gives a script's texture, clip
 * and sound fields named blanks.
 */
using System;
using System.Linq;
using UnityEngine;

// Builds each level's objects in code, as its scene file would, with blank placeholders for the art.
public static class Levels
{
    /// <summary>
    /// Empty names still take a slot each, so every named style keeps its index in customStyles.
    /// </summary>
    static GUISkin skin = new GUISkin
    {
        customStyles = new[] { "play", "more games", "", "yes", "no", "settings", "", "back", "next", "play level", "previous" }
            .Select(style => new GUIStyle { name = style }).ToArray()
    };

    // One frame; then the level asked for, if any, replaces the current one.
    public static void Frame()
    {
        Engine.Frame();
        object level = Application.levelAsked;
        // The request is cleared before loading, so the same request is not built again on the
        // next frame.
        Application.levelAsked = null;
        // A level name gives 2 only when it is Ancient_Egypt; any other string reaches the
        // unboxing cast and throws InvalidCastException.
        if (level != null)
            Load(level as string == "Ancient_Egypt" ? 2 : (int)level);
    }

    public static void Load(int level)
    {
        // Clearing first drops every object and every pending Invoke and Destroy of the old level,
        // so GameObject.Find sees only the new level's objects.
        Engine.Clear();
        // An index other than 0, 1 or 2 leaves the scene empty.
        if (level == 0)
            Art(new GameObject("Main menu").AddComponent<FirstSceneScript>()).skin = skin;
        if (level == 1)
        {
            var menu = Art(new GameObject("Level menu").AddComponent<LevelMenu>());
            menu.skins = skin;
            // Without this source the menu's audio property would be null, since Component.audio
            // only looks up an AudioSource on the same object.
            menu.gameObject.AddComponent<AudioSource>();
        }
        if (level == 2)
            AncientEgypt();
    }

    // Puts the player and its sensor at x, 0, z.
    public static void Move(float x, float z)
    {
        // GameObject.Find searches only active, non-prefab objects, so this throws
        // NullReferenceException when the loaded level has no player.
        foreach (string name in new[] { "Player", "Sensor" })
            GameObject.Find(name).transform.position = new Vector3(x, 0, z);
    }

    // Along z: the alarm zone, then the shooter's range, then the guard, off to the side.
    static void AncientEgypt()
    {
        // The player is a radius-1 sphere at the origin; Move keeps the radius-0.5 sensor on the
        // same spot.
        GameObject player = Thing("Player", 0, 0, 1);
        player.tag = "Player";
        player.AddComponent<GunHanddle>().guns = new[] { new GameObject("pistol"), new GameObject("rifle") };
        player.AddComponent<HealthBar>();
        Thing("Sensor", 0, 0, 0.5f).tag = "attack";
        Art(new GameObject("Game controller").AddComponent<GameController>());

        // The bullet is a radius-0.2 sphere tagged "bullet", so its copies can reach
        // HealthBar.OnTriggerEnter on the player; as a prefab, the bullet itself is never
        // simulated.
        GameObject bullet = Thing("bullet", 0, 0, 0.2f);
        bullet.tag = "bullet";
        bullet.layer = 2;
        bullet.prefab = true;
        bullet.AddComponent<Rigidbody>();
        // With radius 0 Thing adds no collider, so the shooter at z 60 is neither touched by
        // bullets nor hit by Linecast.
        GameObject shooter = Thing("Shooter", 0, 60, 0);
        shooter.AddComponent<Animation>();
        var status = shooter.AddComponent<Status>();
        var enemy = Art(shooter.AddComponent<EnemyController>());
        enemy.status = status;
        enemy.bullet = bullet.transform;
        // One transform serves as muzzle, eye and flame point, so each of these positions is the
        // shooter's own centre.
        enemy.bulletPosition = enemy.seePlayerFrom = enemy.flamePos = shooter.transform;
        enemy.runTowrdsPlayer = true;
        // Physics.Linecast tests layerMask & 1 << layer, so a mask of 1 selects only layer 0. The
        // bullet, guard and alarm zone are on layer 2 and never block the line, while the player
        // and sensor on layer 0 can.
        enemy.mask.value = 1;
        var fire = shooter.AddComponent<EnemyFireControl>();
        fire.status = status;
        // The fire object starts inactive, so Engine.Live and GameObject.Find skip it until
        // something activates it.
        fire.enemyFire = new GameObject("Shooter fire") { activeSelf = false };

        // The guard is a radius-3 sphere at x 10, z 45, midway between patrol points 2 units
        // either side along z, so it walks back and forth between z 43 and z 47.
        GameObject guard = Thing("Guard", 10, 45, 3);
        guard.layer = 2;
        guard.AddComponent<Animation>();
        var patrol = Art(guard.AddComponent<PatrolBehavior>());
        patrol.patrolPoints = new[] { Thing("Patrol point 1", 10, 43, 0).transform, Thing("Patrol point 2", 10, 47, 0).transform };
        var strike = guard.AddComponent<AttackOnPlayer>();
        strike.patrolBehavior = patrol;
        strike.status = guard.AddComponent<Status>();
        strike.attackAnimation = new[] { "punch", "kick", "stab" }.Select(clip => new AnimationClip { name = clip }).ToArray();

        // The zone has radius 3 at z 10. With the player's radius 1, the two touch while their
        // centres are within 4 units, for example after Move(0, 10).
        GameObject zone = Thing("Alarm zone", 0, 10, 3);
        zone.layer = 2;
        zone.AddComponent<ActiveAllEnemies>();

        var bombs = new GameObject("Bombs").AddComponent<BombBlast>();
        bombs.prefeb = new GameObject("blast") { prefab = true }.transform;
        // The bomb points have radius 0 and alternate sides at x -8 and x 8 along z 15, 25 and 35.
        bombs.bombGeneratePoint = new[] { Thing("Bomb point 1", -8, 15, 0), Thing("Bomb point 2", 8, 25, 0), Thing("Bomb point 3", -8, 35, 0) };
        bombs.other = new GameObject("Bomb sound");
        // The clip gets the name "blast", so each play prints "Bomb sound sounds blast".
        bombs.other.AddComponent<AudioSource>().clip = new AudioClip { name = "blast" };
    }

    /// <summary>
    /// Every thing stands at y 0. A radius of 0 or less leaves it without a collider, so triggers
    /// and Linecast ignore it.
    /// </summary>
    static GameObject Thing(string name, float x, float z, float radius)
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, 0, z);
        if (radius > 0)
            thing.AddComponent<SphereCollider>().radius = radius;
        return thing;
    }

    // Gives each texture, clip and sound field a blank placeholder named after the field.
    static T Art<T>(T script) where T : Component
    {
        // GetFields returns only public fields, so private art fields stay null. The match is on
        // the exact declared type, so a field typed Object is left alone.
        foreach (var field in typeof(T).GetFields())
            if (new[] { typeof(Texture), typeof(Texture2D), typeof(AnimationClip), typeof(AudioClip) }.Contains(field.FieldType))
            {
                // Each blank is named after its field, and that name is what DrawTexture and
                // Animation.Play print. For example, PatrolBehavior.walkAnim becomes a clip named
                // "walkAnim".
                var art = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                art.name = field.Name;
                field.SetValue(script, art);
            }
        return script;
    }
}
