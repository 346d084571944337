/*
 * Assembles the game's scene from code for the Host. Build makes a fresh builder, and BuildAll
 * creates objects in a fixed order because later steps read what earlier ones stored. First come
 * an inactive prefab holder with the explosion and four directional bullets, then the GameManager
 * object with its components, a hundred levels, the balls and the fall catcher. After them come
 * the user interface, the lock-management objects found by reflection, and finally the pieces of
 * particular levels. The public sliders, toggles and panels collections are how Host finds
 * controls by name and reports the visible panels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the engine would load it: placeholder objects with the names,
/// tags, components and field values that the scripts read. Every level is a board with a start on
/// the left and its hole on the right, so a roll along +x reaches it; levels 1 to 11, 24 and 33
/// hold the level pieces (the pooled bullets are on level 0).
/// </summary>
public class SceneBuilder
{
    /// <summary>
    /// The GameManager component; gm below is the object that carries it.
    /// </summary>
    public GameManager gameManager;
    /// <summary>
    /// Keyed by object name; each Slider call registers here, so every slider can be reached by
    /// Host.Set, and a repeated name would replace the earlier entry.
    /// </summary>
    public readonly Dictionary<string, Slider> sliders = new Dictionary<string, Slider>();
    /// <summary>
    /// Only the vibration toggle is registered.
    /// </summary>
    public readonly Dictionary<string, Toggle> toggles = new Dictionary<string, Toggle>();
    /// <summary>
    /// In creation order, which is the order Show lists active panels.
    /// </summary>
    public readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Index equals level number, 0 to 99; GameManager receives this same array.
    /// </summary>
    public readonly GameObject[] levels = new GameObject[100];

    /// <summary>
    /// starts[n] is the first starting point of level n; BuildTwoBallLevel hands it to the first
    /// hole of levels 24 and 33.
    /// </summary>
    readonly GameObject[] starts = new GameObject[100];
    /// <summary>
    /// One pair of clips shared by every destination hole.
    /// </summary>
    readonly AudioClip win = new AudioClip("Win"), clapping = new AudioClip("Clapping");
    GameObject gm, prefabs, explosion;
    GameObject[] bullets;
    /// <summary>
    /// Filled by each Lock call and copied to locks.lockIcon_Locks only after the last lock on
    /// level 9 exists, so a lock made later would be missing from that array.
    /// </summary>
    readonly List<GameObject> lockIcons = new List<GameObject>();

    public static SceneBuilder Build()
    {
        SceneBuilder scene = new SceneBuilder();
        scene.BuildAll();
        return scene;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        o.transform.parent = parent?.transform;
        o.tag = tag ?? o.tag;
        o.SetActive(active);
        return o;
    }

    static BoxCollider Box(GameObject o, float sx, float sy, float sz, bool trigger = true)
    {
        BoxCollider box = o.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, sy, sz);
        // Triggers by default; floors and the supporter pass false so a ball can rest on them.
        box.isTrigger = trigger;
        return box;
    }

    static T With<T>(GameObject o) where T : Component, new()
    {
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Each name becomes a new sprite, in argument order, so callers index the result by position.
    /// </summary>
    static Sprite[] Sprites(params string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }

    static Texture[] Textures(params string[] names) { return names.Select(n => new Texture(n)).ToArray(); }

    GameObject Panel(string name, bool active = false)
    {
        // Panels start hidden unless asked; only MainMenu is built active.
        GameObject panel = Make(name, active: active);
        panels.Add(panel);
        return panel;
    }

    Button Button(string name, GameObject parent)
    {
        GameObject o = Make(name, parent);
        With<Image>(o);
        return With<Button>(o);
    }

    Text Text(string name, GameObject parent) { return With<Text>(Make(name, parent)); }

    Image Image(string name, GameObject parent) { return With<Image>(Make(name, parent)); }

    Slider Slider(string name, GameObject parent, float min, float max)
    {
        Slider slider = With<Slider>(Make(name, parent));
        slider.minValue = min;
        slider.maxValue = max;
        // Registered by name so Host.Set can find it.
        sliders[name] = slider;
        return slider;
    }

    GameObject Ball(string name, GameObject parent, float z)
    {
        // Starts at x -0.5, the same spot as every level's starting point, 0.124 above the floor;
        // the Player tag is what Player_Resseter checks before ending a try.
        GameObject ball = Make(name, parent, -0.5f, 0.124f, z, "Player");
        ball.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
        With<SphereCollider>(ball);
        With<Rigidbody>(ball);
        With<AudioSource>(ball);
        With<Player>(ball).droppingAudioClip = new AudioClip("Ball_Dropping");
        return ball;
    }

    GameObject Bullet(string name, GameObject parent, int condition, float x, float z)
    {
        GameObject bullet = Make(name, parent, x, 0.124f, z, "Bullet");
        bullet.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
        // A trigger sphere that ignores gravity; condition is the number 1 to 4 that BuildAll
        // pairs with each direction name, and every bullet shares the one explosion object.
        With<SphereCollider>(bullet).isTrigger = true;
        With<Rigidbody>(bullet).useGravity = false;
        Bullet_To_Destroy_Player push = With<Bullet_To_Destroy_Player>(bullet);
        push.condition = condition;
        push.force_Intesity = 3;
        With<Explode_Player>(bullet).player_Explosion = explosion;
        return bullet;
    }

    static T Hole<T>(string name, GameObject level, float x, float z) where T : Component, new()
    {
        // A small trigger box sunk to y 0.05 with its own audio source; the caller chooses the
        // hole's script type.
        GameObject hole = Trigger(name, level, x, 0.05f, z, 0.1f, 0.2f, 0.1f);
        With<AudioSource>(hole);
        return With<T>(hole);
    }

    static GameObject Trigger(string name, GameObject level, float x, float y, float z, float sx, float sy, float sz)
    {
        GameObject o = Make(name, level, x, y, z);
        Box(o, sx, sy, sz);
        return o;
    }

    Lock Lock(string name, GameObject level, float x, int specialLevel = 0, GameObject special = null)
    {
        GameObject o = Make(name, level, x, 0.124f, 0);
        Box(o, 0.04f, 0.2f, 0.2f);
        With<SpriteRenderer>(o).sprite = new Sprite("Lock_Locked");
        With<AudioSource>(o);
        Lock script = With<Lock>(o);
        script.unlocked_Sprite = new Sprite("Lock_Unlocked");
        // specialLevel 0 means an ordinary lock; any other value turns on the special case for
        // that level number and object.
        script.special_Case = specialLevel != 0;
        script.special_Case_Level_Num = specialLevel;
        script.special_Case_GameObject = special;
        lockIcons.Add(o);
        return script;
    }

    void BuildAll()
    {
        // The inactive holder and the explosion come first, because Bullet reads the explosion
        // field.
        prefabs = Make("Prefabs", active: false);
        explosion = Make("Explosion", prefabs);
        With<ParticleSystem>(explosion);
        // Order L2R, R2L, B2F, F2B with conditions 1 to 4; the shooters in BuildLevelPieces take
        // them by this index.
        bullets = new[] { Bullet("Bullet_L2R", prefabs, 1, 0, 0), Bullet("Bullet_R2L", prefabs, 2, 0, 0),
            Bullet("Bullet_B2F", prefabs, 3, 0, 0), Bullet("Bullet_F2B", prefabs, 4, 0, 0) };
        // The name matters: Player.Start finds this object with GameObject.Find("GameManager") and
        // takes GameManager from the SavingGameData on the same object.
        gm = Make("GameManager");
        GameManager manager = gameManager = With<GameManager>(gm);
        With<SavingGameData>(gm);
        TextureControlling textures = With<TextureControlling>(gm);
        textures.floorTextures = Textures("Floor_Wood", "Floor_Stone", "Floor_Grass");
        textures.mazeTextures = Textures("Maze_Brick", "Maze_Metal", "Maze_Marble");
        textures.playerTextures = Textures("Ball_Steel", "Ball_Glass", "Ball_Gold");
        Lock_Unlock_Management locks = With<Lock_Unlock_Management>(gm);
        With<CameraShake>(gm);
        With<UnityAds_ByMe>(gm).gameId = "stand-in-game";

        // Every level gets a solid 3 × 2 floor tagged Floor_Board and a start at x -0.5. All but
        // 24 and 33 get one hole at x +0.5, so a roll of one unit along +x reaches it; levels 24
        // and 33 get their two holes in BuildTwoBallLevel.
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = Make("Level_" + i);
            GameObject floor = Make("Floor", levels[i], tag: "Floor_Board");
            Box(floor, 3, 0.098f, 2, false);
            starts[i] = Make("Starting_Point", levels[i], -0.5f, 0, 0, "Starting_Point");
            if (i != 24 && i != 33)
            {
                Destination_Hole hole = Hole<Destination_Hole>("Destination_Hole", levels[i], 0.5f, 0);
                hole.gameManager = gm;
                hole.winingAudioClip = win;
                hole.winingClappingAudioClip = clapping;
            }
        }
        manager.levels_0_to_100 = levels;
        // Order matters: players[0] is the main ball, unparented, which Show reports; players[1]
        // and [2] belong to levels 24 and 33 and are passed to BuildTwoBallLevel.
        manager.players = new[] { Ball("Player", null, 0), Ball("Player_24", levels[24], 0.5f), Ball("Player_33", levels[33], 0.5f) };
        With<TrailRenderer>(manager.players[0]);
        With<Practice>(manager.players[0]);

        // Two units below the boards with a 50 × 50 footprint, so a ball leaving any board falls
        // into it; its specialLevelCondition stays 0 here.
        GameObject resetter = Make("Player_Resseter", null, 0, -2, 0);
        Box(resetter, 50, 1, 50);
        With<Player_Resseter>(resetter).gameManager = gm;
        manager.playerResseter = resetter;
        // One object serves both fields; it matches the floor's size and is solid.
        manager.playerSupporterInEmptyHoles = manager.supporter = Make("Supporter", active: false);
        Box(manager.playerSupporterInEmptyHoles, 3, 0.098f, 2, false);
        manager.playerNewLifeViewer = Make("Halo", active: false);
        manager.GPS_UFO = Make("UFO_Global", active: false);
        manager.MainCamera = Make("Main Camera");
        With<Camera>(manager.MainCamera);
        manager.secondaryCamera = Make("Secondary Camera", active: false);
        With<Camera>(manager.secondaryCamera);
        manager.gamePlayBgSound = Make("BG_Music");
        With<AudioSource>(manager.gamePlayBgSound);
        manager.gamePlayBG_AudioClip = new AudioClip("GamePlay_BG");
        manager.mainMenuBG_AudioClip = new AudioClip("MainMenu_BG");
        manager.youWon_Particle_System = With<ParticleSystem>(Make("YouWon_Particles"));
        manager.playerMaterial = new Material("Player_Material");
        manager.floorMaterial = new Material("Floor_Material");
        manager.mazeMaterial = new Material("Maze_Material");
        manager.compassStarMaterial = new Material("CompassStar_Material");
        // Lock management must come before the level pieces, which read the gates it creates.
        BuildUserInterface(manager);
        BuildLockManagement(locks);
        BuildLevelPieces(manager);
    }

    void BuildUserInterface(GameManager manager)
    {
        manager.MainMenu = Panel("MainMenu", true);
        manager.GamePlaySece = Panel("GamePlay");
        manager.start_Game_Panel = Panel("Start_Game_Panel");
        manager.gamePlayFunctionsPanel = Panel("Pause_Panel");
        manager.settings_GamePlayFunctionsPanel = Panel("Settings_Panel");
        manager.youWonPanel = Panel("YouWon_Panel");
        manager.youLostPanel = Panel("YouLost_Panel");
        manager.sureToQuitPanel = Panel("SureToQuit_Panel");
        manager.how_To_Play_Panel = Panel("HowToPlay_Panel");
        manager.about_Me_Panel = Panel("About_Panel");
        manager.forToastMessage = Panel("Toast");
        manager.screenSpaceBackground = Panel("ScreenSpaceBackground");
        manager.Camera_Mode_Change_Button = Panel("Camera_Mode_Button");
        With<Image>(manager.screenSpaceBackground);
        manager.sprite_For_Screen_Space_Bg = Sprites("Background_1", "Background_2", "Background_3");
        manager.toastMessageText = Text("Toast_Text", manager.forToastMessage);
        manager.timeTakenInCurrentLevelText = Text("Won_Time_Text", manager.youWonPanel);

        GameObject menu = manager.MainMenu, settings = manager.settings_GamePlayFunctionsPanel;
        // Each pair is ordered main menu first, settings panel second.
        manager.soundToggle = new[] { Button("Sound_Button_Menu", menu), Button("Sound_Button_Settings", settings) };
        manager.musicToggle = new[] { Button("Music_Button_Menu", menu), Button("Music_Button_Settings", settings) };
        manager.playWithKeyboard_Button = Button("Keyboard_Button", settings);
        manager.randomTextureOnOff_Text = new[] { Text("Random_Texture_Text_Menu", menu), Text("Random_Texture_Text_Settings", settings) };
        manager.noOfPlayerLeftText = new[] { Text("Balls_Left_Text_Menu", menu), Text("Balls_Left_Text_Lost", manager.youLostPanel) };
        manager.horizontalRightWrongImage = new[] { Image("Horizontal_Mark_Menu", menu), Image("Horizontal_Mark_Settings", settings) };
        manager.verticalRightWrongImage = new[] { Image("Vertical_Mark_Menu", menu), Image("Vertical_Mark_Settings", settings) };
        Sprite[] marks = Sprites("Sound_On", "Sound_Off", "Music_On", "Music_Off", "Right_Mark", "Wrong_Mark");
        manager.soundOnSprite = marks[0];
        manager.soundOffSprite = marks[1];
        manager.musicOnSprite = marks[2];
        manager.musicOffSprite = marks[3];
        manager.rightMark_ForDeviceOrientation = marks[4];
        manager.wrongMark_ForDeviceOrientation = marks[5];
        // Vibration runs 0 to 100 and speed 40 to 200; Host.Set recognises these four sliders by
        // reference to decide which GameManager handler to call.
        manager.vibrationValueSlider_mainMenu = Slider("Vibration_Slider_Menu", menu, 0, 100);
        manager.playerMoveSpeedSlider_mainMenu = Slider("Speed_Slider_Menu", menu, 40, 200);
        manager.vibrationValueSlider_gamePlay = Slider("Vibration_Slider_Settings", settings, 0, 100);
        manager.playerMoveSpeedSlider_gamePlay = Slider("Speed_Slider_Settings", settings, 40, 200);
        manager.vibrationToggle = toggles["Vibration_Toggle"] = With<Toggle>(Make("Vibration_Toggle", settings));

        Color_Picker picker = With<Color_Picker>(Make("Color_Picker", settings));
        // The colour sliders are registered too, so Host.Set can move them, but it calls no
        // handler for them.
        picker.redColorValueSlider = Slider("Red_Slider", settings, 0, 255);
        picker.greenColorValueSlider = Slider("Green_Slider", settings, 0, 255);
        picker.blueColorValueSlider = Slider("Blue_Slider", settings, 0, 255);
        picker.selectColorButton_forLiveUpdate = Button("Color_Button", settings);
    }

    void BuildLockManagement(Lock_Unlock_Management locks)
    {
        // Each object stands in its own level, but for those that the example's levels 8 to 10 use.
        Dictionary<string, int> usedIn = new Dictionary<string, int>
        {
            ["L_11_Gate"] = 8, ["L_17_Rotator"] = 8, ["L_31_RotatingWalls"] = 8, ["L_37_Gate"] = 8, ["L_52_Laser_TriggerCube"] = 8,
            ["L_73_Laser_TriggerCube"] = 8, ["L_92_Laser_TriggerCube"] = 8, ["L_47_Gate"] = 9, ["_2X_Gate_54"] = 9, ["L_76_Next_Steps"] = 10
        };
        // Each public GameObject field gets an object named after it, placed on a level taken from
        // usedIn, or else from the first run of digits in the name. A field named L_64_X would
        // land on level 64, while _2X_Gate_54 would land on level 2 without its entry, so it is
        // mapped to 9. A name without digits would make int.Parse throw.
        foreach (FieldInfo field in typeof(Lock_Unlock_Management).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            int level = usedIn.TryGetValue(field.Name, out int l) ? l : int.Parse(Regex.Match(field.Name, @"\d+").Value);
            // Placed at x 1.2, z 0.8, off the straight path from start to hole.
            GameObject o = Make(field.Name, levels[level], 1.2f, 0.124f, 0.8f);
            if (field.Name.EndsWith("Next_Steps"))
            {
                // Next-step objects get three child groups, indexes 0 to 2, which the level-10
                // tiles refer to through activate = 2 and deactivate = 0.
                With<L_76_Next_StepManager>(o).nextStepGroups = Enumerable.Range(0, 3).Select(i => Make("Step_Group_" + i, o)).ToArray();
            }
            field.SetValue(locks, o);
        }
        // Runs after the loop, since the rotator fields are only set there.
        With<AutoRotation>(locks.L_17_Rotator);
        With<AutoRotation>(locks.L_31_RotatingWalls);
        locks.lockIcon_Locked = new Sprite("Lock_Locked");
        locks.roundedIcon_Locked = new Sprite("Rounded_Locked");
    }

    void BuildLevelPieces(GameManager manager)
    {
        Lock_Unlock_Management locks = gm.GetComponent<Lock_Unlock_Management>();
        // Where each unlocked gate is sent, off the path like the gates' own spot.
        Vector3 moved = new Vector3(1.2f, 0.124f, 1.2f);

        With<Floor_Hole>(Trigger("Floor_Hole", levels[1], 0, 0.05f, 0, 0.1f, 0.1f, 0.1f));

        // Sits at x -0.2, on the path between start and hole.
        GameObject fan = Trigger("Fan", levels[2], -0.2f, 0.124f, 0, 0.1f, 0.2f, 0.3f);
        With<AudioSource>(fan);
        Fan fanScript = With<Fan>(fan);
        fanScript.condition = 1;
        fanScript.reflectingIntensity = 5;

        Bullet_Shooter shooter = With<Bullet_Shooter>(Make("Bullet_Shooter", levels[3], -0.5f, 0.124f, 0.8f));
        shooter.condition = 4;
        shooter.bullet_L2R = bullets[0];
        shooter.bullet_R2L = bullets[1];
        shooter.bullet_B2F = bullets[2];
        shooter.bullet_F2B = bullets[3];

        // The pooled shooter lives on level 0 with three bullets that start hidden; the reset
        // trigger beside it is given the shooter's object as its start.
        Bullet_Shooter_New pool = With<Bullet_Shooter_New>(Make("Bullet_Shooter_New", levels[0], 1, 0.124f, -0.7f));
        pool.fire_Interval_Time = 0.5f;
        pool.bullet = Enumerable.Range(0, 3).Select(i => Bullet("Pooled_Bullet_" + i, levels[0], 3, 1, -0.7f)).ToArray();
        foreach (GameObject bullet in pool.bullet)
        {
            bullet.SetActive(false);
        }
        With<BulletResseter>(Trigger("Bullet_Resseter", levels[0], 0, 0.124f, 0, 3, 1, 1.6f)).Initial_Pos_Of_Bullet = pool.gameObject;

        GameObject zoneShooter = Make("DangerZone_Bullet_Shooter", levels[5], 0, 0.124f, 0.8f);
        DangerZone_Bullet_Shooter zoneGun = With<DangerZone_Bullet_Shooter>(zoneShooter);
        zoneGun.bullet_L2R = bullets[0];
        zoneGun.bullet_R2L = bullets[1];
        zoneGun.bullet_B2F = bullets[2];
        zoneGun.bullet_F2B = bullets[3];
        // The zone lies across the path at x -0.1, so a roll to the hole crosses it; it is linked
        // to the shooter made just above.
        GameObject zone = Trigger("Danger_Zone", levels[5], -0.1f, 0.124f, 0, 0.2f, 0.3f, 0.6f);
        With<AudioSource>(zone);
        Danger_Zone_To_Trigger_Bullet danger = With<Danger_Zone_To_Trigger_Bullet>(zone);
        danger.DangerZone_BulletShooter = zoneShooter;
        danger.condition = 4;

        GameObject spike = Trigger("Destroyer", levels[6], -0.2f, 0.124f, 0, 0.02f, 0.02f, 1);
        spike.transform.localScale = new Vector3(9.54f, 9.54f, 0.0001f);
        With<Destroyer>(spike);
        GameObject autoSpike = Make("Destroyer_Auto", levels[6], 0.2f, 0.124f, 0.5f);
        autoSpike.transform.localScale = new Vector3(9.54f, 9.54f, 0.08f);
        With<Destroyer_Auto>(autoSpike);

        GameObject laser = Trigger("Laser", levels[7], 0, 0.124f, 0.8f, 0.05f, 0.1f, 0.05f);
        Beam_Movement beam = With<Beam_Movement>(laser);
        // Its start and target points lie at z 0.8 and -0.8, on either side of the path at z 0.
        beam.instantiationPosition = Make("Laser_Start", levels[7], 0, 0.124f, 0.8f);
        beam.targetPosition = Make("Laser_End", levels[7], 0, 0.124f, -0.8f);
        beam.moveSpeed = 0.01f;
        With<Explode_Player>(laser).player_Explosion = explosion;

        // Seven locks on level 8, at x -0.3 to 0.3 and 0.1 apart, so a roll to the hole meets
        // each. The first is ordinary and moves L_11_Gate; the rest are special cases tied to the
        // level number and object given.
        Lock gateLock = Lock("Lock_Gate", levels[8], -0.3f);
        gateLock.gate_1 = locks.L_11_Gate;
        gateLock.gate_1_NewPosition = moved;
        Lock("Lock_17", levels[8], -0.2f, 17, locks.L_17_Rotator);
        Lock("Lock_31", levels[8], -0.1f, 31, locks.L_31_RotatingWalls);
        Lock("Lock_37", levels[8], 0, 37, locks.L_37_Gate).special_Case_GameObject_NewPosition = moved;
        Lock("Lock_52", levels[8], 0.1f, 52, locks.L_52_Laser_TriggerCube);
        Lock("Lock_73", levels[8], 0.2f, 73, locks.L_73_Laser_TriggerCube);
        Lock("Lock_92", levels[8], 0.3f, 92, locks.L_92_Laser_TriggerCube);

        GameObject tile = Trigger("Switch_2X", levels[9], -0.2f, 0.06f, 0, 0.1f, 0.2f, 0.3f);
        With<SpriteRenderer>(tile);
        With<AudioSource>(tile);
        LockScript_For2xCase holder = With<LockScript_For2xCase>(tile);
        holder.lockedSprite = new Sprite("Switch_Locked");
        holder.unlockedSprite = new Sprite("Switch_Unlocked");
        holder.gate_1 = locks._2X_Gate_54;
        holder.gate_1_NewPosition = moved;
        // Taken from where BuildLockManagement placed the gate, (1.2, 0.124, 0.8).
        holder.gate_1_OriginalPosition = locks._2X_Gate_54.transform.position;
        // The level-9 lock sits at x 1.2, past the hole; the red square reuses its object and
        // locked sprite.
        Lock levelLock = Lock("Lock_9", levels[9], 1.2f);
        GameObject red = Trigger("Red_Square", levels[9], 0.1f, 0.06f, 0, 0.1f, 0.2f, 0.3f);
        With<SpriteRenderer>(red);
        Red_Squares_For_Level_37 square = With<Red_Squares_For_Level_37>(red);
        square.Lock_Of_This_Level = levelLock.gameObject;
        square.lockedSprite = levelLock.GetComponent<SpriteRenderer>().sprite;
        square.gate_1 = locks.L_47_Gate;
        square.gate_1_NewPosition = moved;
        locks.lockIcon_Locks = lockIcons.ToArray();
        locks.roundedIcon_Locks = new[] { tile };

        // The up tile uses activate 2 and the down tile deactivate 0, both on the same
        // L_76_Next_Steps object.
        Next_StepIncrement_Decrement up = With<Next_StepIncrement_Decrement>(Trigger("Step_Tile_Up", levels[10], -0.3f, 0.06f, 0, 0.1f, 0.2f, 0.3f));
        up.nextStepsHere = locks.L_76_Next_Steps;
        up.activate = 2;
        Next_StepIncrement_Decrement down = With<Next_StepIncrement_Decrement>(Trigger("Step_Tile_Down", levels[10], 0.1f, 0.06f, 0, 0.1f, 0.2f, 0.3f));
        down.nextStepsHere = locks.L_76_Next_Steps;
        down.nextActivator = false;
        down.deactivate = 0;
        GameObject boardSquare = Trigger("Board_Small_Square", levels[10], -0.1f, 0.06f, 0, 0.1f, 0.2f, 0.3f);
        With<SpriteRenderer>(boardSquare);
        With<Board_Small_Square>(boardSquare);
        // Two walls share the same 1.5-second clip; the second plays it with reverse set.
        foreach (bool reverse in new[] { false, true })
        {
            GameObject wall = Make(reverse ? "Sinking_Wall" : "Rising_Wall", levels[10], 1.2f, 0.124f, -0.8f);
            With<Animation>(wall).AddClip("Wall_Move", 1.5f);
            AnimationToBeCalledOnStart animation = With<AnimationToBeCalledOnStart>(wall);
            animation.animationName = "Wall_Move";
            animation.reverse = reverse;
        }

        GameObject ufo = Trigger("GPS_UFO", levels[11], 0.5f, 0, 0.7f, 0.15f, 0.2f, 0.15f);
        With<AudioSource>(ufo);
        GPS_UFO saucer = With<GPS_UFO>(ufo);
        saucer.gameManager = gm;
        // The influence area is a child at the same coordinates as the saucer, beside the hole at
        // z 0.7.
        saucer.influenceArea = Make("Influence_Area", ufo, 0.5f, 0, 0.7f);
        With<SpriteRenderer>(saucer.influenceArea);
        saucer.playerCaught = new AudioClip("Player_Caught");
        saucer.GPS_UFO_Audio = new AudioClip("UFO_Hum");

        // Runs last, after players[1] and [2] exist.
        BuildTwoBallLevel(24, manager.players[1]);
        BuildTwoBallLevel(33, manager.players[2]);
        // Level 33 also gets a floor hole at x 0.
        With<Floor_Hole>(Trigger("Floor_Hole", levels[33], 0, 0.05f, 0, 0.1f, 0.1f, 0.1f));
    }

    void BuildTwoBallLevel(int n, GameObject secondBall)
    {
        GameObject level = levels[n];
        GameObject secondStart = Make("Second_Starting_Point", level, -0.5f, 0, 0.5f);
        First_Dest_Hole_24 first = Hole<First_Dest_Hole_24>("First_Dest_Hole", level, 0.5f, 0);
        // On level 24 the second hole sits at x 0.5 beside the first; on level 33 it is moved to x
        // -0.2.
        Second_Dest_Hole_24 second = Hole<Second_Dest_Hole_24>("Second_Dest_Hole", level, n == 24 ? 0.5f : -0.2f, 0.5f);
        first.gameManager = second.gameManager = gm;
        // The holes are linked both ways and share the clips and GameManager.
        first.SecondDestinationHole = second.gameObject;
        second.FirstDestinationHole = first.gameObject;
        first.winingAudioClip = second.winingAudioClip = win;
        first.winingClappingAudioClip = second.winingClappingAudioClip = clapping;
        first.firstStartingPoint = starts[n];
        second.secondStartingPoint = secondStart;
        if (n == 24)
        {
            // The level object carries Level_24 or Level_33, which Player_Resseter fetches from
            // levels_0_to_100 to reset the other ball.
            Level_24 reset = With<Level_24>(level);
            reset.another_StartingPoint = secondStart;
            reset.anotherPlayer = secondBall;
            reset.first_Destination_Hole = first.gameObject;
            reset.second_Destination_Hole = second.gameObject;
        }
        else
        {
            Level_33 reset = With<Level_33>(level);
            reset.another_StartingPoint = secondStart;
            reset.anotherPlayer = secondBall;
            reset.first_Destination_Hole = first.gameObject;
            reset.second_Destination_Hole = second.gameObject;
        }
    }
}
