/*
 * Plays the game through Game.Do as typed commands would, and checks scene objects, stored
 * settings and what the scripts had the engine print. The constructor wipes PlayerPrefs and
 * Engine.Said before each test, and each test loads its scene fresh through Menu or a level
 * command, so objects never carry over between tests. Level completions, the splash counter and
 * Time.timeScale are not reset here, so a test that depends on one of them either reads its
 * starting value first or sets it itself. Timing checks rely on wait running 60 frames a second
 * and look just before and just after a moment is due.
 */
using System.Linq;
using MadLevelManager;
using StartApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the scenes as the example builds them, with its typed commands.
public class GameTests
{
    /// <summary>
    /// Application.OpenURL prints this whole line for both the rate and more buttons, so the tests
    /// compare the full text.
    /// </summary>
    const string Store = "open URL https://play.google.com/store/apps/details?id=com.example.stuntgame";

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Engine.Said.Clear();
    }

    static void Play(params string[] lines)
    {
        // Each line goes through Do, so any scene a script asks for is loaded before the next line
        // runs.
        foreach (var line in lines) Game.Do(line);
    }

    /// <summary>
    /// Only active objects are found, so hidden panels are reached through the script fields that
    /// hold them.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    static InApp Menu()
    {
        Game.Load("MainMenu");
        return Find("InApp").GetComponent<InApp>();
    }

    /// <summary>
    /// The order is base jump height, extra jump height, then top forward speed.
    /// </summary>
    static float[] Values(CharacterMotorC motor) =>
        new[] { motor.jumping.baseHeight, motor.jumping.extraHeight, motor.movement.maxForwardSpeed };

    // Main menu

    [Fact]
    public void MenuOpensWithNormalTimeAndStoredScore()
    {
        PlayerPrefs.SetInt("TotalScore", 700);
        // Time is set to 0 first, so the assertion shows that loading the menu puts it back to 1.
        Time.timeScale = 0;
        Assert.Equal("700", Menu().ScoreTotal.text);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void VolumesFollowTheSliders()
    {
        var menu = Menu();
        // The sliders are read on frames, so a short wait comes before the volumes are checked.
        Play("slider Music 0.25", "slider SoundON 0.5", "wait 0.1");
        Assert.Equal(0.25f, menu.MusicSource.volume);
        Assert.Equal(0.5f, menu.SoundSource.volume);
    }

    [Fact]
    public void SettingsPanelBlocksTheMenuButtonsUntilOk()
    {
        var menu = Menu();
        var buttons = new[] { menu.PlayButton, menu.SoundButton.gameObject, menu.Rateus1, menu.Exit1, menu.More1 }.Select(b => b.GetComponent<Button>()).ToArray();
        // SoundFunct opens the settings first. The next three clicks then hit disabled buttons,
        // which Do drops, so nothing is printed.
        Play("click SoundFunct", "click Play", "click Exit", "click Rate");
        Assert.True(menu.Setting.activeSelf);
        Assert.All(buttons, button => Assert.False(button.enabled));
        Assert.Empty(Engine.Said);
        // No object is named OKButton, so this click is never blocked.
        Play("click OKButton");
        Assert.False(menu.Setting.activeSelf);
        Assert.All(buttons, button => Assert.True(button.enabled));
    }

    [Fact]
    public void MenuButtonsOpenTheStoreQuitAndLoadTheLevelSelect()
    {
        Menu();
        // Play comes last because it leaves the empty LevelSelection scene, where a later click
        // would reach no handler.
        Play("click Rate", "click More", "click Exit", "click Play");
        Assert.Equal(new[] { Store, Store, "quit", "load scene LevelSelection" }, Engine.Said);
        Assert.Equal("LevelSelection", Engine.SceneName);
    }

    [Fact]
    public void MenuAsksForTheSplashAd()
    {
        // The counter is static and other tests load the menu too, so only the increase is
        // checked.
        var asked = StartAppWrapper.splashesAsked;
        Menu();
        Assert.Equal(asked + 1, StartAppWrapper.splashesAsked);
    }

    [Fact]
    public void SettingsGearTurnsHalfADegreeAFrame()
    {
        Menu();
        Play("wait 1");
        // 60 frames at half a degree each give -30 about z.
        Assert.Equal(new Vector3(0, 0, -30), Find("SettingGear").transform.eulerAngles);
    }

    // Level scene

    [Fact]
    public void LevelStartShowsTheChosenLevelAndPlacesThePlayer()
    {
        PlayerPrefs.SetInt("TotalScore", 300);
        // Index 2 is "Level 3": its root is shown and the player is placed at (0, 1, 200).
        Play("level 2");
        var game = GameController.ins;
        Assert.Equal(new[] { false, false, true }, game.Levels.Select(level => level.activeSelf));
        Assert.Equal(game.P_Positions[2].position, game.PlayerC.transform.position);
        Assert.Equal("300", game.MenuScore.text);
    }

    [Fact]
    public void Level0TutorialShowsInstructionsOverTenSeconds()
    {
        Play("level 0");
        var game = GameController.ins;
        bool[] Shown() => game.InstructionScene.Select(scene => scene.activeSelf).ToArray();
        Assert.Equal(new[] { true, false, false, true }, Shown());
        // At 3 s the second screen joins and the text changes; at 6 s only the last two show; by
        // 10 s none do.
        Play("wait 3");
        Assert.Equal("Pressed Movement button and Press hard Jump button for high Jump ", game.InsText.text);
        Assert.Equal(new[] { true, true, false, true }, Shown());
        Play("wait 3");
        Assert.Equal("Touch This Area Left right to Rotate", game.InsText.text);
        Assert.Equal(new[] { false, false, true, true }, Shown());
        Play("wait 4");
        Assert.All(Shown(), Assert.False);

        // Loading level 1 afterwards shows that only level 0 has the tutorial.
        Play("level 1");
        Assert.All(GameController.ins.InstructionScene, scene => Assert.False(scene.activeSelf));
    }

    [Fact]
    public void SpaceOrJumpButtonShowsTheJumpEffectForTwoSeconds()
    {
        Play("level 1", "key space");
        var jump = GameController.ins.JumpPartical;
        Assert.True(jump.activeSelf);
        // 1.9 s is 114 frames and 2 s is 120, so the effect ends between these two checks.
        Play("wait 1.9");
        Assert.True(jump.activeSelf);
        Play("wait 0.1");
        Assert.False(jump.activeSelf);
        Play("click JumpFunc");
        Assert.True(jump.activeSelf);
    }

    [Fact]
    public void JumpWhileTheEffectShowsDoesNotRestartIt()
    {
        // A restarted effect would end at 3 s and cut short the one started at 2.5 s.
        Play("level 1", "key space", "wait 1", "key space", "click JumpFunc", "wait 1.5", "key space", "wait 1");
        // At about 3.5 s, only the effect started by the space at 2.5 s can still be showing.
        Assert.True(GameController.ins.JumpPartical.activeSelf);
    }

    [Fact]
    public void ReachingTheEndScoresAndCompletesTheLevel()
    {
        PlayerPrefs.SetInt("TotalScore", 100);
        Play("level 2", "touch EndLevel");
        var game = GameController.ins;
        var end = Find("EndLevel").GetComponent<EndLevel>();
        Assert.Equal("idle", game.PlayerC.GetComponent<Animation>().playing);
        Assert.False(game.PlayerC.GetComponent<CharacterMotorC>().canControl);
        Assert.True(end.CamDummy.activeSelf);
        Assert.Null(GameObject.FindWithTag("MainCamera"));
        Assert.True(end.partCEnd.activeSelf);
        Assert.False(end.SelfPartical.activeSelf);
        // From a stored 100 the total becomes 1200, and the success text shows the new total.
        Assert.Equal(1200, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("1200", game.succeScore.text);
        // The success canvas appears 3 s after the end is touched.
        Play("wait 2.9");
        Assert.False(game.canvasSuccess.activeSelf);
        Play("wait 0.1");
        Assert.True(game.canvasSuccess.activeSelf);
        // Completion is recorded under the name the level command set, "Level 3".
        Assert.True(MadLevelProfile.IsCompleted("Level 3"));
    }

    [Fact]
    public void FailZoneKillsThePlayerAndShowsTheStoredTotal()
    {
        PlayerPrefs.SetInt("TotalScore", 400);
        Play("level 1", "touch LevelFailObject");
        var game = GameController.ins;
        var fail = Find("LevelFailObject").GetComponent<LevelFailObject>();
        Assert.False(game.PlayerC.activeSelf);
        Assert.True(fail.AudiSource.enabled);
        // The death particles are a copy placed at the player, found by their "(Clone)" name.
        Assert.NotNull(Find("DeathParticles(Clone)"));
        Play("wait 1");
        Assert.True(fail.ParticalEnd.activeSelf);
        Play("wait 1.9");
        Assert.False(game.canvasFail.activeSelf);
        Play("wait 0.1");
        // After 3 s in all, the fail canvas shows the stored total, which a fail leaves unchanged.
        Assert.True(game.canvasFail.activeSelf);
        Assert.Equal("400", game.failScore.text);
        Assert.Equal(400, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void OnlyTheFirstFailHitStartsTheFailSequence()
    {
        Play("level 1", "touch LevelFailObject", "wait 3");
        var game = GameController.ins;
        var fail = Find("LevelFailObject").GetComponent<LevelFailObject>();
        fail.ParticalEnd.SetActive(false);
        game.canvasFail.SetActive(false);
        // Both objects are switched off by hand and the trigger is sent directly, since Do refuses
        // touch once the player is out of play.
        fail.gameObject.SendMessage("OnTriggerEnter", game.PlayerC.GetComponent<Collider>());
        Play("wait 3");
        Assert.False(fail.ParticalEnd.activeSelf);
        Assert.False(game.canvasFail.activeSelf);
    }

    [Fact]
    public void ArmedHazardsHitTheUnshieldedPlayerAndFail()
    {
        // The first armed hazard only makes the player flinch; the second takes the player out,
        // and the fail canvas follows 2 s later.
        Play("level 1", "touch Diamond");
        var game = GameController.ins;
        Assert.NotNull(Find("HitPartical(Clone)"));
        Assert.True(game.HitCSource.enabled);
        Assert.True(game.PlayerC.GetComponent<AttackTriggerT>().flinch);
        Assert.True(game.PlayerC.activeSelf);
        Play("touch RotateObjectC");
        Assert.False(game.PlayerC.activeSelf);
        Play("wait 2");
        Assert.True(game.canvasFail.activeSelf);
    }

    [Fact]
    public void HazardsSpareTheShieldedPlayerWhenUnarmedAndOtherObjects()
    {
        // The shielded touches come first. After 20.1 s the shield has run out, so the touches
        // that follow are spared only because the hazards are disarmed.
        Play("level 1", "touch Shield", "touch Diamond", "touch RotateObjectC", "wait 20.1");
        var diamond = Find("Diamond").GetComponent<Diamond>();
        var rotating = Find("RotateObjectC").GetComponent<RotateObjectC>();
        diamond.TrigThis = rotating.TrigThis = false;
        Play("touch Diamond", "touch RotateObjectC");
        diamond.TrigThis = rotating.TrigThis = true;
        foreach (var hazard in new[] { "Diamond", "RotateObjectC", "LevelFailObject", "EndLevel" })
            Find(hazard).SendMessage("OnTriggerEnter", Find("LongJump").GetComponent<Collider>());
        Play("wait 3");
        var game = GameController.ins;
        Assert.True(game.PlayerC.activeSelf);
        Assert.False(game.HitCSource.enabled);
        Assert.False(game.canvasFail.activeSelf || game.canvasSuccess.activeSelf);
    }

    [Fact]
    public void PauseTakesAllControlAndResumeGivesItBack()
    {
        // No objects are named Pause or Resume, so Do never blocks these clicks and they reach the
        // level's handlers.
        Play("level 1", "click Pause");
        var game = GameController.ins;
        void Control(bool on)
        {
            Assert.Equal(!on, game.canvasPause.activeSelf);
            Assert.Equal(on, game.PlayerControlC.enabled);
            Assert.Equal(on, game.PlayerC.GetComponent<CharacterMotorC>().canControl);
            Assert.Equal(!on, game.PlayerC.GetComponent<PlayerInputControllerC>().unableToMove);
            Assert.Equal(!on, game.stopTime);
        }
        Control(false);
        Play("click Resume");
        Control(true);
    }

    [Fact]
    public void LevelButtonsLeadHomeAgainOnAndToTheStore()
    {
        Play("level 1");
        // Home is called directly rather than clicked, so its scene request is recorded but not
        // loaded; the check is only that the music object is gone.
        GameController.ins.Home();
        Assert.Null(Find("MusicManager"));
        Play("level 1");
        Find("PlayerMovementSet").GetComponent<PlayerMovementSet>().LoadInApp();
        Assert.Null(Find("MusicManager"));
        // Restart asks for the level scene again, and level 1 still shows because the chosen
        // level's name and arguments stay set.
        Play("level 1", "click Restart");
        Assert.True(GameController.ins.Levels[1].activeSelf);
        Play("click Rate", "click Next");
        Assert.Equal(new[] { "load scene MainMenu", "load scene MainMenu", "load scene Level", Store, "load scene LevelSelection" }, Engine.Said);
    }

    [Fact]
    public void LongJumpBoostsOnceFor20SecondsThenRestoresTheStartValues()
    {
        // The pickup comes at 3 s, after the mount values are set at 1.5 s, and the boost is
        // checked a moment later.
        Play("level 1", "wait 3", "touch LongJump", "wait 0.1");
        var motor = GameController.ins.PlayerC.GetComponent<CharacterMotorC>();
        Assert.Equal(new[] { 2.5f, 4.1f, 7f }, Values(motor));
        Assert.False(Find("LongJump"));
        // The height is changed by hand to show that nothing reapplies the boost before it ends.
        motor.jumping.baseHeight = 3;
        Play("wait 19.7");
        Assert.Equal(new[] { 3f, 4.1f, 7f }, Values(motor));
        // 20 s after the pickup, mount 0's start values 1, 2 and 5 are back.
        Play("wait 0.3");
        Assert.Equal(new[] { 1f, 2f, 5f }, Values(motor));
    }

    [Fact]
    public void ShieldLasts20SecondsAndASecondOneDoesNotExtendIt()
    {
        Play("level 1", "touch Shield", "wait 10");
        var hits = PlayerHitObstC.ins;
        Assert.True(hits.ParticalShield.activeSelf);
        // This object is built directly with the Shield tag and a Collider, like the level's own
        // shield.
        new GameObject("Shield2") { tag = "Shield" }.AddComponent<Collider>();
        // Taken 10 s in, the second shield must not push the end past 20 s from the first.
        Play("touch Shield2", "wait 9.9");
        Assert.True(hits.ShieldActive);
        Play("wait 0.2");
        Assert.False(hits.ShieldActive);
        Assert.False(hits.ParticalShield.activeSelf);
    }

    [Fact]
    public void PlatformCarriesThePlayerUntilItLeaves()
    {
        // Touching the platform makes the player its child and freezes gravity; leaving undoes
        // both.
        Play("level 1", "touch MoveC");
        var player = GameController.ins.PlayerC;
        var motor = player.GetComponent<CharacterMotorC>();
        Assert.Equal(Find("MoveC").transform, player.transform.parent);
        Assert.True(motor.freezeGravity);
        Play("leave MoveC");
        Assert.Null(player.transform.parent);
        Assert.False(motor.freezeGravity);
    }

    [Fact]
    public void MountSetsJumpSpeedAndMaterialByTheStoredNumber()
    {
        // MNumber is stored before the level loads. The values stay zero until 1.5 s (90 frames),
        // then take index 1 of the start arrays.
        Play("pref MNumber 1", "level 1", "wait 1.4");
        var player = GameController.ins.PlayerC;
        Assert.Equal("Mount1", player.GetComponent<SkinnedMeshRenderer>().material.name);
        Assert.Equal(new[] { 0f, 0f, 0f }, Values(player.GetComponent<CharacterMotorC>()));
        Play("wait 0.1");
        Assert.Equal(new[] { 1.5f, 3f, 6f }, Values(player.GetComponent<CharacterMotorC>()));
    }

    [Fact]
    public void ObjectsSpinAtTheirRates()
    {
        Play("level 1", "wait 1");
        // The diamond turns 30 degrees a second about every axis.
        Assert.Equal(new Vector3(30, 30, 30), Find("Diamond").transform.eulerAngles);
        // Three decimal places allow for float rounding over 60 added steps.
        Assert.Equal(90, Find("RotateObjectC").transform.eulerAngles.y, 3);
        // RotateStunt turns only about x, at 60 degrees a second.
        Assert.Equal(new Vector3(60, 0, 0), Find("RotateStunt").transform.eulerAngles);
    }
}
