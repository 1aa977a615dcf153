// Plays Unity's part on the engine stand-in: builds the scenes the editor would hold (art is blank
// placeholders), runs frames of 1/60 s and feeds keys, clicks and triggers typed one a line.
using System;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game from the console. Main loads the main menu and passes each typed line to Do. Every
/// scene is rebuilt from code by Load and the two builders, since there are no scene files.
/// </summary>
public static class Game
{
    /// <summary>
    /// This is printed once at start and again for any line no case accepts. A case whose
    /// when-guard fails falls to default, so "wait" without a number or "level 7" also prints it.
    /// </summary>
    const string Usage = "commands: wait S | key space | click NAME | touch NAME | leave NAME | slider NAME V | pref KEY N | level N | show";

    /// <summary>
    /// Fills the level list once per process, so repeated loads and tests never add duplicates.
    /// Index i gets name "Level i+1", scene "Level" and arguments i; for example, i = 2 gives
    /// ("Level 3", Level, "Level", "2"). The level command indexes this list, so N runs from 0 to
    /// 2.
    /// </summary>
    static Game()
    {
        for (int i = 0; i < 3; i++) MadLevel.levels.Add(("Level " + (i + 1), MadLevel.Type.Level, "Level", i.ToString()));
    }

    public static void Main()
    {
        Load("MainMenu");
        Console.WriteLine(Usage);
        for (string line; (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Load(string scene)
    {
        // This must run first. Every GameObject joins Engine.Scene when it is constructed, so
        // objects built before this call would be destroyed along with the old scene.
        Engine.Load(scene);
        // Any other name, such as LevelSelection asked for by the menu's Play button, leaves an
        // empty scene and returns before StartScene.
        if (scene == "MainMenu") MainMenu();
        else if (scene == "Level") Level();
        else { Console.WriteLine($"{scene} is Mad Level Manager's level select screen: type `level N` to play level N"); return; }
        Engine.StartScene();
    }

    public static void Do(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Both lookups skip inactive objects. Once the player is out of play, touch and leave fall
        // through to the usage line.
        var player = GameObject.FindWithTag("Player");
        var target = word.Length > 1 ? GameObject.Find(word[1]) : null;
        switch (word.FirstOrDefault())
        {
            case "wait" when word.Length == 2:
                // Seconds become whole frames at 60 a second: "wait 0.1" runs 6 frames and "wait
                // 1.9" runs 114. The loop stops as soon as a script asks for a scene, so no frames
                // run in a scene about to be replaced.
                for (int i = (int)Math.Round(float.Parse(word[1]) * 60); i > 0 && Engine.AskedScene == null; i--) Engine.Frame(1 / 60f);
                break;
            case "key" when line == "key space":
                // The key is down for exactly one frame, so Input.GetKey returns true in one round
                // of Update calls only.
                Engine.Keys.Add(KeyCode.Space);
                Engine.Frame(1 / 60f);
                Engine.Keys.Clear();
                break;
            case "click" when word.Length == 2:
                // Only an existing, disabled button blocks the click. A name with no active
                // object, such as OKButton, leaves target null, and the message still goes out.
                if (target?.GetComponent<Button>()?.enabled == false) break;
                // The word is used as a method name. Every component on each object holding InApp,
                // GameController or PlayerMovementSet that has a method of that name runs it,
                // public or not. The list is copied first because a handler may add or destroy
                // objects.
                foreach (var handler in Engine.Scene.Where(o => o.GetComponent<InApp>() || o.GetComponent<GameController>() || o.GetComponent<PlayerMovementSet>()).ToArray())
                    handler.SendMessage(word[1]);
                break;
            // The guard covers both words and needs an active player plus a target with a
            // Collider. The target and then the player each get the message with the other's
            // Collider.
            case "touch" or "leave" when player && target?.GetComponent<Collider>():
                var message = word[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
                target.SendMessage(message, player.GetComponent<Collider>());
                player.SendMessage(message, target.GetComponent<Collider>());
                break;
            case "slider" when target?.GetComponent<Slider>() && word.Length == 3:
                // Only the value changes and nothing is notified, so a script reading it sees the
                // change on a later frame.
                target.GetComponent<Slider>().value = float.Parse(word[2]);
                break;
            case "pref" when word.Length == 3:
                PlayerPrefs.SetInt(word[1], int.Parse(word[2]));
                break;
            case "level" when word.Length == 2 && int.TryParse(word[1], out var n) && n >= 0 && n < MadLevel.levels.Count:
                (MadLevel.currentLevelName, MadLevel.arguments) = (MadLevel.levels[n].name, MadLevel.levels[n].arguments);
                // The name and arguments are set before the load because the level's scripts read
                // them at start; "level 2" sets "Level 3" and "2".
                Load("Level");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
        // A scene a script asked for during this command is loaded here; for example, "click Play"
        // leads to LevelSelection.
        if (Engine.AskedScene != null) Load(Engine.AskedScene);
    }

    static void Show()
    {
        Console.WriteLine($"scene {Engine.SceneName}; up: {string.Join(", ", Engine.Scene.Where(o => o.activeSelf).Select(o => o.name))}");
        foreach (var o in Engine.Scene)
        {
            if (o.GetComponent<Text>()) Console.WriteLine($"  {o.name}: \"{o.GetComponent<Text>().text}\"");
            if (o.GetComponent<Button>()) Console.WriteLine($"  {o.name} button {(o.GetComponent<Button>().enabled ? "on" : "off")}");
            if (o.GetComponent<Canvas>()) Console.WriteLine($"  {o.name} {(o.GetComponent<Canvas>().enabled ? "on" : "off")}");
            if (o.GetComponent<InApp>() is InApp app) Console.WriteLine($"  music volume {app.MusicSource.volume}, sound volume {app.SoundSource.volume}");
            else if (o.GetComponent<AudioSource>() is AudioSource audio) Console.WriteLine($"  {o.name} sound {(audio.enabled ? "playing" : "off")}");
            if (o.GetComponent<CharacterMotorC>() is CharacterMotorC motor)
                Console.WriteLine($"  {o.name}{(o.activeSelf ? "" : " (out of play)")} at {o.transform.position}, parent {(o.transform.parent ? o.transform.parent.name : "none")}, " +
                    $"control {(motor.canControl ? "on" : "off")}, gravity {(motor.freezeGravity ? "frozen" : "on")}, jump {motor.jumping.baseHeight}/{motor.jumping.extraHeight}, " +
                    $"speed {motor.movement.maxForwardSpeed}, material {o.GetComponent<SkinnedMeshRenderer>().material?.name}, animation {o.GetComponent<Animation>().playing ?? "none"}");
        }
    }

    /// <summary>
    /// The new object joins the current scene at once. An inactive one is missed by Find,
    /// FindWithTag and Update, but still receives Awake and Start.
    /// </summary>
    static T Add<T>(string name, bool active = true, string tag = "Untagged") where T : Component, new()
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.SetActive(active);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Panels, particles and level roots start hidden this way, and scripts switch them on when
    /// needed.
    /// </summary>
    static GameObject Hidden(string name) => Add<Transform>(name, false).gameObject;

    static T Trigger<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        var component = Add<T>(name, true, tag);
        component.gameObject.AddComponent<Collider>();
        return component;
    }

    public static void MainMenu()
    {
        var app = Add<InApp>("InApp");
        // Each button is named by its handler, as the click command takes it.
        app.PlayButton = Add<Button>("Play").gameObject;
        app.SoundButton = Add<Button>("SoundFunct");
        app.Rateus1 = Add<Button>("Rate").gameObject;
        app.Exit1 = Add<Button>("Exit").gameObject;
        app.More1 = Add<Button>("More").gameObject;
        app.Music = Add<Slider>("Music");
        app.SoundON = Add<Slider>("SoundON");
        app.Music.value = app.SoundON.value = 1;
        app.ScoreTotal = Add<Text>("ScoreTotal");
        app._Purchasetext = Add<Text>("_Purchasetext");
        app.Setting = Hidden("Setting");
        Add<SettingRotate>("SettingGear");
        var music = new GameObject("MusicManager");
        app.MusicSource = music.AddComponent<AudioSource>();
        app.SoundSource = music.AddComponent<AudioSource>();
        app.SoundSource1 = music.AddComponent<AudioSource>();
        Add<splash>("Splash");
    }

    public static void Level()
    {
        var game = Add<GameController>("GameController");
        game.canvasSuccess = Hidden("SuccessCanvas");
        game.canvasFail = Hidden("FailCanvas");
        game.canvasPause = Hidden("PauseCanvas");
        game.PlayerControlC = Add<Canvas>("PlayerControlCanvas");
        game.Levels = Enumerable.Range(0, 3).Select(i => Hidden("Level" + i)).ToArray();
        game.P_Positions = Enumerable.Range(0, 3).Select(i => Add<Transform>("PlayerPosition" + i)).ToArray();
        // The start positions are (0, 1, 0), (0, 1, 100) and (0, 1, 200), one for each level.
        for (int i = 0; i < 3; i++) game.P_Positions[i].position = new Vector3(0, 1, 100 * i);
        game.HitPos = Add<Transform>("HitPos");
        game.HitPartical = Hidden("HitPartical");
        game.succeScore = Add<Text>("SuccessScore");
        game.failScore = Add<Text>("FailScore");
        game.MenuScore = Add<Text>("MenuScore");
        game.HitCSource = Add<AudioSource>("HitCSource");
        game.HitCSource.enabled = false;
        game.InstructionScene = Enumerable.Range(0, 4).Select(i => Hidden("InstructionScene" + i)).ToArray();
        game.InsText = Add<Text>("InsText");
        game.JumpPartical = Hidden("JumpPartical");
        Add<AudioSource>("MusicManager");

        var player = Trigger<CharacterMotorC>("Player", "Player").gameObject;
        player.AddComponent<PlayerInputControllerC>();
        player.AddComponent<StatusC>();
        player.AddComponent<AttackTriggerT>();
        player.AddComponent<Animation>();
        var pickups = player.AddComponent<PlayerHitObstC>();
        pickups.ParticalBoost = Hidden("ParticalBoost");
        pickups.ParticalShield = Hidden("ParticalShield");
        var mount = player.AddComponent<MatPlayer>();
        mount.playerMesh = player.AddComponent<SkinnedMeshRenderer>();
        mount.Playermaterial = new[] { new Material { name = "Mount0" }, new Material { name = "Mount1" } };
        game.PlayerC = player;
        // The start values are parallel arrays indexed by mount number: mount 1 gets jump heights
        // 1.5 and 3 and speed 6, and mount 0 gets 1, 2 and 5.
        var movement = Add<PlayerMovementSet>("PlayerMovementSet");
        movement.PlayerC = player;
        movement.ControlPlayer = game.PlayerControlC;
        (movement.StartHeight, movement.StartExtra, movement.StartMax) = (new[] { 1f, 1.5f }, new[] { 2f, 3f }, new[] { 5f, 6f });

        Add<Transform>("Main Camera", true, "MainCamera");
        var end = Trigger<EndLevel>("EndLevel");
        end.CamDummy = Hidden("CamDummy");
        end.partCEnd = Hidden("EndParticles");
        end.SelfPartical = Add<Transform>("EndLevelParticles").gameObject;
        var fail = Trigger<LevelFailObject>("LevelFailObject");
        fail.ParticalEnd = Hidden("FailEndParticles");
        fail.ParticalsC = Hidden("DeathParticles");
        fail.AudiSource = fail.gameObject.AddComponent<AudioSource>();
        fail.AudiSource.enabled = false;
        Trigger<Diamond>("Diamond").TrigThis = true;
        var rotating = Trigger<RotateObjectC>("RotateObjectC");
        (rotating.TrigThis, rotating.rotateY) = (true, 90);
        // Pickups have no script of their own, only a Collider and a tag, which is all the shield
        // test copies to make a second shield.
        Add<Collider>("LongJump", true, "LongJump");
        Add<Collider>("Shield", true, "Shield");
        Trigger<MoveC>("MoveC").PlayerC = player.transform;
        Add<RotateStunt>("RotateStunt");
    }
}
