/*
 * Builds every scene the host can load. Register hands Engine one builder per scene name, and each
 * builder first clears the host's buttons, panels and seen objects through Host.NewScene, then
 * creates objects and fills public fields by reflection. Builders run while Engine.loading is set,
 * so no Awake or OnEnable fires until the builder returns, and fields can be filled in any order.
 * Each Host.Button entry ties a public method name to the objects whose being active lets a typed
 * click reach it.
 */
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the scene files would, with the fields that the editor would fill in.
/// The art is blank placeholders.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Home", Home);
        Engine.RegisterScene("Level", Level);
        // All ten map names share one builder, so the scene is the same for every number;
        // SelectMap sets GameCt.level before loading one.
        for (int map = 1; map <= 10; map++) Engine.RegisterScene("map" + map, Map);
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // With worldPositionStays false the child keeps local position zero, so it sits exactly on
        // its parent.
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>Fills every field of type T on target with a new T named after the field.</summary>
    static void Fill<T>(object target, System.Func<string, T> make)
    {
        // GetFields with no flags returns the public fields, and the type match is exact, so
        // fields of a derived type or arrays of T are left alone and any field already set is
        // overwritten.
        foreach (FieldInfo field in target.GetType().GetFields())
            if (field.FieldType == typeof(T)) field.SetValue(target, make(field.Name));
    }

    static void Services()
    {
        // Every AudioClip field gets a blank clip named after it, so MakeSound is never handed a
        // null clip.
        Fill(Add<SoundEffectHelper>("SoundEffectHelper"), name => new AudioClip { name = name });
        Add<SocialManager>("SocialManager");
    }

    static void Home()
    {
        Host.NewScene();
        var home = Add<HomeControl>("HomeControl");
        home.imageSound = Add<Image>("sound");
        // Only Sprite fields are touched, so the Image set just above stays in place.
        Fill(home, name => new Sprite { name = name });
        home.start = new GameObject("start");
        home.exit = new GameObject("exit");
        home.popexit = Host.Panel("popexit");
        var menu = new GameObject("menu");
        Host.Button("Play", home, home.start);
        Host.Button("Exit", home, home.exit);
        // Yes and No can be clicked only while the hidden popexit panel has been opened.
        Host.Button("Yes", home, home.popexit);
        Host.Button("No", home, home.popexit);
        Host.Button("SetSound", home, home.imageSound.gameObject);
        // menu is a plain active object, so these four buttons can be clicked at any time in Home.
        Host.Button("MoreGame", home, menu);
        Host.Button("ResetGame", home, menu);
        Host.Button("HighScore", home, menu);
        Host.Button("Setting", home, menu);
        Services();
    }

    static void Level()
    {
        Host.NewScene();
        var level = Add<LevelControl>("LevelControl");
        // A click passes its trailing numbers as the method's arguments, so "click SelectMap 3"
        // calls SelectMap(3).
        Host.Button("SelectMap", level, level.gameObject);
    }

    static NewObjectPoolerScript Pool(GameObject owner, string name)
    {
        var pool = owner.AddComponent<NewObjectPoolerScript>();
        pool.pooledObject = new GameObject(name);
        pool.pooledObject.SetActive(false);
        // The three copies are made on first use of the pool, not here.
        pool.pooledAmount = 3;
        return pool;
    }

    /// <summary>
    /// All ten maps share one layout: the ground, the player's rig, the level's managers with their panels
    /// hidden and controls shown, markers ahead with the win marker last, a rocket and the tutorial.
    /// </summary>
    static void Map()
    {
        Host.NewScene();
        var ground = Add<BoxCollider2D>("ground");
        // Centre 100 and width 240 make the ground span x -20 to 220, and centre -0.5 with height
        // 1 puts its top at y 0, just below the player at 0.6.
        ground.transform.position = new Vector3(100, -0.5f);
        ground.size = new Vector2(240, 1);

        var player = Add<PlayerScript>("rambo");
        GameObject rambo = player.gameObject;
        rambo.transform.position = new Vector3(0, 0.6f);
        // CharacterController2D.move reads the object's own BoxCollider2D, added on the next line.
        rambo.AddComponent<CharacterController2D>();
        rambo.AddComponent<BoxCollider2D>();
        player.body = Child(rambo, "body");
        player.hand = Child(rambo, "hand");
        player.posBullet = Child(rambo, "posBullet");
        player.hand.AddComponent<Animator>();
        var body = player.body.AddComponent<Animator>();
        body.AddClipEvent("attack", "SpawBullet");
        body.AddClipEvent("attack", "SpawBulletaka");
        body.AddClipEvent("attackcoi", "SpawBulletcoi");
        body.AddClipEvent("bom", "SpawBom");
        body.AddClipEvent("attackchao", "SpawBulletDao");
        var spawn = player.body.AddComponent<SpawBulletPlayerScript>();
        spawn.posBullet = player.posBullet;
        spawn.rambo = rambo;
        var mapManager = Add<MapManager>("MapManager");
        mapManager.rambo = rambo;
        mapManager.posRambo = Child(rambo, "posRambo");
        Add<MapManagerScript>("MapManagerScript").player = rambo;

        var manager = Add<ManagerScript>("ManagerScript");
        string[] panels = { "mission", "Pause", "victory", "Gover", "popExit", "popupUnityads", "error" };
        // One pass covers every GameObject field: rambo gets the player, the seven names in panels
        // become hidden panels listed in the status line, and every other field gets a plain
        // active object, so the buttons tied to it below can be clicked from the start.
        Fill(manager, name => name == "rambo" ? rambo : panels.Contains(name) ? Host.Panel(name) : new GameObject(name));
        // Image and Sprite fields need separate passes because Fill matches one exact type per
        // call.
        Fill(manager, name => Add<Image>(name));
        Fill(manager, name => new Sprite { name = name });
        // Under Gover, btunityads is active in hierarchy only while the game-over panel is open,
        // so ButtonUnityAds can be clicked through it only then, or through btextralife.
        manager.btunityads.transform.SetParent(manager.Gover.transform, false);
        manager.joystick.AddComponent<EasyJoystick>();
        var weapons = manager.bulletCanvas.AddComponent<CheckBulletButtonScript>();
        Fill(Add<GameScore>("GameScore"), name => Add<Text>(name));
        var pools = Add<PoolScript>("PoolScript");
        // Each pool field of PoolScript gets its own pooler component on the PoolScript object,
        // with a blank inactive prefab named after the field.
        Fill(pools, name => Pool(pools.gameObject, name));
        // Instantiate copies components, so every bomb copy made from this prefab carries a
        // Rigidbody2D.
        pools.bomPlayer.pooledObject.AddComponent<Rigidbody2D>();
        Services();
        Add<BackgroundAttach>("BackgroundAttach").background = new GameObject("background");
        Add<CameraScript>("camera");

        for (int kind = 1; kind <= 6; kind++)
        {
            var marker = Add<MocCameraScript>("marker" + kind);
            marker.loaimoc = kind;
            // Markers stand at x 5, 8, 11, 14, 17 and 20, all ahead of the player at 0, so kind 6
            // is reached last.
            marker.transform.position = new Vector3(2 + 3 * kind, 0);
        }
        var rocket = Add<RocketScript>("rocket");
        // With gravity off, the rocket stays at height 3 unless its own script moves it.
        rocket.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        rocket.MissileSpeed = 1;
        rocket.transform.position = new Vector3(12, 3);
        var tutorial = Add<TutorialScript>("tutorial");
        tutorial.exit = Host.Panel("tutorialExit");

        Host.Button("GetButtonAttack", manager, manager.bttattack);
        Host.Button("GetButtonOutAttack", manager, manager.bttattack);
        Host.Button("GetButtonJump", manager, manager.bttjump);
        Host.Button("GetButtonBom", manager, manager.bttbom);
        Host.Button("GetButtonPause", manager, manager.buttonPause);
        // Resume can be clicked from the pause panel or the exit popup.
        Host.Button("Resume", manager, manager.Pause, manager.popExit);
        Host.Button("ExitGame", manager, manager.Pause);
        Host.Button("Home", manager, manager.Pause, manager.Gover, manager.victory, manager.popExit);
        Host.Button("ReStart", manager, manager.Pause, manager.Gover);
        Host.Button("NextLevel", manager, manager.victory);
        Host.Button("ButtonUnityAds", manager, manager.btunityads, manager.btextralife);
        Host.Button("CloseUnityadsPopUp", manager, manager.popupUnityads, manager.error);
        Host.Button("GetButtonGun", weapons, manager.bulletCanvas);
        Host.Button("OpenOb", tutorial, tutorial.gameObject);
    }
}
