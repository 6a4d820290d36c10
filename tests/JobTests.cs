/*
 * Drives the example's Scene through its menu arrows, labels, level and small buttons, and the
 * runner, horse, camera, ground and looper, then checks positions, colours, colliders, saved
 * values and printed lines. Every test gets a fresh Scene after the SceneTest constructor has
 * cleared saved values, hidden the players of earlier scenes and caught Console output. Time moves
 * only through Scene.Wait, in 0.02 s steps.
 */
using UnityEngine;
using Xunit;

// The scripts share the engine stand-in's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scene: no saved values, no earlier scene's player, prints caught.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter printed = new();

    protected SceneTest()
    {
        // Saved values are static, so without this a value set by an earlier test would still be
        // read by this test's Scene.
        PlayerPrefs.DeleteAll();
        while (GameObject.FindGameObjectWithTag("Player") is GameObject earlier)
            earlier.SetActive(false);
        // Prints are compared as whole strings, so each test starts with an empty writer.
        Console.SetOut(printed);
    }

    protected static float X(Scene scene, string name) => scene[name].transform.position.x;
    /// <summary>
    /// GetComponent&lt;Renderer&gt; also finds a SpriteRenderer, so this works for the buttons too.
    /// </summary>
    protected static Color Colour(Scene scene, string name) => scene[name].GetComponent<Renderer>().material.color;
    protected static bool On(Scene scene, string name) => scene[name].GetComponent<Collider2D>().enabled;
    protected static void Press(Scene scene, string name) => scene[name].SendMessage("OnMouseDown");
}

public class MenuTests : SceneTest
{
    [Fact]
    public void RightArrowSlidesTheNextPageInOverHalfASecondAndLocksForOne()
    {
        var scene = new Scene();
        Press(scene, "RightBtn");
        // 0.24 s is 12 steps into the half-second slide, where lvl10, starting at -5, is expected
        // at 2.6.
        scene.Wait(0.24f);
        Assert.Equal(2.6f, X(scene, "lvl10"), 3);
        // 0.24 + 0.36 = 0.6 s is past the slide's end, so the page rests at 0 and the arrow is
        // still locked.
        scene.Wait(0.36f);
        Assert.Equal(0f, X(scene, "lvl10"), 3);
        Assert.Equal(-5f, X(scene, "welcomeScreen"), 3);
        Assert.False(On(scene, "RightBtn"));
        // At 1.1 s the one-second lock is over.
        scene.Wait(0.5f);
        Assert.True(On(scene, "RightBtn"));
    }

    [Fact]
    public void RightArrowHidesAndStaysOffOnTheLastPage()
    {
        var scene = new Scene();
        for (int page = 0; page < 5; page++)
        {
            Press(scene, "RightBtn");
            // 1.1 s is past the lock, so each press is taken and five presses reach lvl50.
            scene.Wait(1.1f);
        }
        Assert.Equal(0f, X(scene, "lvl50"), 3);
        Assert.False(On(scene, "RightBtn"));
        Assert.Equal(0f, Colour(scene, "RightBtn").a);
    }

    [Fact]
    public void LeftArrowStepsBackThenGivesTheLabelsBackAndQuitsOnTheWelcomeScreen()
    {
        var scene = new Scene();
        Press(scene, "start");
        // Press start, then a wait past the lock, brings lvl10 in; the next right press brings
        // lvl20 to 0.
        scene.Wait(1.1f);
        Press(scene, "RightBtn");
        scene.Wait(1.1f);
        Press(scene, "LeftButton");
        Assert.False(On(scene, "LeftButton"));
        scene.Wait(0.6f);
        Assert.Equal(0f, X(scene, "lvl10"), 3);
        Assert.Equal(5f, X(scene, "lvl20"), 3);
        // Lets the left arrow's lock run out before the press that goes back to the welcome
        // screen.
        scene.Wait(0.5f);
        Press(scene, "LeftButton");
        scene.Wait(0.6f);
        Assert.Equal(0f, X(scene, "welcomeScreen"), 3);
        foreach (var arrow in new[] { "LeftButton", "RightBtn" })
        {
            Assert.False(On(scene, arrow));
            Assert.Equal(0f, Colour(scene, arrow).a);
        }
        foreach (var label in new[] { "start", "rate", "exit" })
        {
            Assert.True(On(scene, label));
            Assert.Equal(StartLabelWork.oldClr, Colour(scene, label));
        }
        Assert.DoesNotContain("quit", printed.ToString());
        // A left press on the welcome screen quits.
        Press(scene, "LeftButton");
        Assert.Contains("quit", printed.ToString());
    }

    [Fact]
    public void StartLeavesTheWelcomeScreenAndExitQuits()
    {
        var scene = new Scene();
        Press(scene, "start");
        foreach (var label in new[] { "start", "rate", "exit" })
        {
            Assert.False(On(scene, label));
            Assert.Equal(0f, Colour(scene, label).a);
        }
        Assert.Equal(1f, Colour(scene, "RightBtn").a);
        Assert.Equal(1f, Colour(scene, "LeftButton").a);
        Assert.True(On(scene, "LeftButton"));
        scene.Wait(0.6f);
        Assert.Equal(0f, X(scene, "lvl10"), 3);
        Assert.DoesNotContain("quit", printed.ToString());
        Press(scene, "exit");
        Assert.Contains("quit", printed.ToString());
    }
}

public class ButtonTests : SceneTest
{
    /// <summary>
    /// The colour expected for a locked level and for an unearned star.
    /// </summary>
    static readonly Color grey = new Color(0.4f, 0.4f, 0.4f, 0.85f);

    [Fact]
    public void LevelButtonsShowSavedStarsAndLoadAnUnlockedLevel()
    {
        // LEVEL1=2 gives level 1 two stars and unlocks level 2, but not level 3.
        var scene = new Scene("LEVEL1=2");
        Assert.Equal(new[] { Color.white, Color.white, grey }, new[] { "1.star1", "1.star2", "1.star3" }.Select(star => Colour(scene, star)));
        Assert.Equal(grey, Colour(scene, "2.star1"));
        Assert.Equal(Color.white, Colour(scene, "2"));
        Assert.Equal(grey, Colour(scene, "3"));
        Press(scene, "2");
        Assert.Equal(0.9f, scene["2"].transform.localScale.x);
        Assert.Equal("play click\nload level 2\n", printed.ToString());
        // Releasing the button brings its scale from 0.9 back to 1.
        scene["2"].SendMessage("OnMouseUp");
        Assert.Equal(1f, scene["2"].transform.localScale.x);
    }

    [Fact]
    public void LockedLevelLoadsNothingAndClicksSoundOnlyWithMusicOn()
    {
        var scene = new Scene();
        Assert.Equal(Color.white, Colour(scene, "1"));
        Assert.Equal(grey, Colour(scene, "2"));
        Press(scene, "2");
        Assert.Equal("play noClick\n", printed.ToString());
        // With music off, the locked level makes no sound, but level 1 still loads.
        scene = new Scene("MainMusic=0");
        Press(scene, "2");
        Press(scene, "1");
        Assert.Equal("play noClick\nload level 1\n", printed.ToString());
    }

    [Fact]
    public void MusicButtonFlipsTheFlagSpriteSavedValueAndMusic()
    {
        var scene = new Scene("MainMusic=0");
        Assert.False(smallbtn.MainMusic);
        Assert.False(scene["gameMusic"].activeSelf);
        Assert.Equal("musicOffImg", scene["musicBtn"].GetComponent<SpriteRenderer>().sprite.name);
        Press(scene, "musicBtn");
        Assert.True(smallbtn.MainMusic);
        Assert.True(scene["gameMusic"].activeSelf);
        Assert.Equal("musicOnImg", scene["musicBtn"].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("MainMusic"));
        // The press that turns music on plays no click; only the one that turns it off does.
        Assert.Equal("", printed.ToString());
        Press(scene, "musicBtn");
        Assert.Equal("play btnClick\n", printed.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("MainMusic"));
        // The music flag is static, so a new Scene reads it again from the saved value.
        new Scene("MainMusic=1");
        Assert.True(smallbtn.MainMusic);
    }

    [Fact]
    public void SceneButtonsLoadNextHomeAndTheSameLevel()
    {
        var scene = new Scene("MainMusic=0");
        // Sets the current level to 3 and prints it first. next then loads 4, which becomes
        // current, so restart loads 4 again and home loads 0.
        Application.LoadLevel(3);
        Press(scene, "next");
        Press(scene, "restart");
        Press(scene, "home");
        Assert.Equal("load level 3\nload level 4\nload level 4\nload level 0\n", printed.ToString());
    }

    [Fact]
    public void ReviveAsksForARewardedVideoAtDefault()
    {
        Press(new Scene("MainMusic=0"), "revive");
        Assert.Equal("rewarded video at Default\n", printed.ToString());
    }
}

public class RunnerTests : SceneTest
{
    [Fact]
    public void HorseRunsGroundFollowsUntilACollisionAndANewStartRevives()
    {
        var scene = new Scene();
        // One second is 50 steps of 5 × 0.02 = 0.1, so the horse goes from 0 to 5 and the ground
        // is expected at 5 / 1.05.
        scene.Wait(1);
        Assert.Equal(0.1f, HorseMovement.deltaPosition, 4);
        Assert.Equal(5f, X(scene, "horse"), 3);
        Assert.Equal(5f / 1.05f, X(scene, "ground"), 3);
        scene["horse"].SendMessage("OnCollisionEnter2D");
        // Dead, the horse and ground stay where they were for a whole second.
        scene.Wait(1);
        Assert.Equal(5f, X(scene, "horse"), 3);
        Assert.Equal(5f / 1.05f, X(scene, "ground"), 3);
        // Start clears the static dead flag, so one step moves the horse 0.1 to 5.1.
        scene["horse"].SendMessage("Start");
        scene.Wait(0.02f);
        Assert.Equal(5.1f, X(scene, "horse"), 3);
    }

    [Fact]
    public void CameraKeepsItsGapToThePlayerButNotItsHeight()
    {
        var scene = new Scene();
        // The camera is added at x 3 with the horse at 0, so it should keep that gap of 3 and
        // never copy the horse's height of 4.
        scene["horse"].transform.position = new Vector3(0, 4, 0);
        scene.Wait(1);
        Assert.Equal(X(scene, "horse") + 3, X(scene, "camera"), 3);
        Assert.Equal(0f, scene["camera"].transform.position.y);
    }

    [Fact]
    public void CameraWithoutAPlayerStaysPut()
    {
        // Built outside a Scene, and earlier players were hidden by the constructor, so no Player
        // is found.
        var camera = new GameObject("camera");
        camera.AddComponent<CameraTracksPlayer>();
        camera.transform.position = new Vector3(2, 0, 0);
        camera.SendMessage("Start");
        camera.SendMessage("Update");
        Assert.Equal(2f, camera.transform.position.x);
    }

    [Fact]
    public void LooperMovesEachTaggedPieceAheadAndLeavesOthers()
    {
        var scene = new Scene();
        // Each tagged piece is expected at its given x after one trigger. LeftButton keeps the tag
        // "Untagged" and stays at its starting x of 0.
        foreach (var (piece, x) in new[] { ("mountain", 60f), ("cloud", 30f), ("sky", 39.9f), ("Pipe", 3.98f), ("LeftButton", 0f) })
        {
            scene["looper"].SendMessage("OnTriggerEnter2D", scene[piece].GetComponent<Collider2D>());
            Assert.Equal(x, X(scene, piece), 3);
        }
    }
}
