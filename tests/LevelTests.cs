using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    public LevelTests() => PlayerPrefs.DeleteAll();

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Game.Do(line);
    }

    [Fact]
    public void Level0TutorialShowsInstructionsOverTenSeconds()
    {
        Play("level 0");
        var game = GameController.ins;
        bool[] Shown() => game.InstructionScene.Select(scene => scene.activeSelf).ToArray();
        Assert.Equal(new[] { true, false, false, true }, Shown());
        Play("wait 3");
        Assert.Equal("Pressed Movement button and Press hard Jump button for high Jump ", game.InsText.text);
        Assert.Equal(new[] { true, true, false, true }, Shown());
        Play("wait 3");
        Assert.Equal("Touch This Area Left right to Rotate", game.InsText.text);
        Assert.Equal(new[] { false, false, true, true }, Shown());
        Play("wait 4");
        Assert.All(Shown(), Assert.False);

        Play("level 1");
        Assert.All(GameController.ins.InstructionScene, scene => Assert.False(scene.activeSelf));
    }
}
