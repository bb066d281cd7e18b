using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene and clock are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each job in SCOPE.md, then the rules they rest on, all through the example's own scenes
/// and the stand-in's frames. No test rests on Random's draws: each lets more than the longest wait
/// pass, or puts the hider where the beam is.
/// </summary>
public class JobTests
{
    public JobTests() => Scenes.Start();

    static void Press(string key)
    {
        Input.keyDown = key;
        Engine.Frame();
    }

    static void Hold(float axis, float seconds)
    {
        Input.horizontal = axis;
        Engine.Run(seconds);
        Input.horizontal = 0;
    }

    /// <summary>Space in the menu, then the game's first frame, where its round starts.</summary>
    static void Play()
    {
        Press("space");
        Engine.Frame();
    }

    static T Find<T>(string tag) where T : Component => (T)GameObject.FindWithTag(tag).GetComponent(typeof(T));
    static zalrenoBL BL => Find<zalrenoBL>("BL");
    static Transform Ayala => Find<Transform>("Ayala");
    static string Shown => ((GUIText)GameObject.Find("WinScreenAyala").GetComponent(typeof(GUIText))).text;
    static GameObject[] Lepers => GameObject.FindGameObjectsWithTag("HiderEnemy");
    static int OnPath(int path) => Lepers.Count(l => ((zalrenoHider)l.GetComponent(typeof(zalrenoHider))).nPathID == path);

    /// <summary>The first leper, made on path 0 at 1 s.</summary>
    static zalrenoHider FirstLeper()
    {
        Play();
        Engine.Run(1);
        return Find<zalrenoHider>("HiderEnemy");
    }

    static void RunUntil(System.Func<bool> done, float seconds)
    {
        for (float end = Time.time + seconds; !done(); Engine.Frame())
            Assert.True(Time.time < end);
    }

    [Fact]
    public void Job1_SpaceInTheMenuLoadsTheGame()
    {
        Hold(1, 1);
        Press("x");
        Assert.Equal(0, Application.loadedLevel);
        Press("space");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("BL"));
    }

    [Fact]
    public void Job2_EachRoundTurnsOnItsCameraControllerAndLogic()
    {
        foreach (int state in new[] { 1, 2 }) {
            Scenes.Start();
            Press("space");
            BL.nCurrState = state;
            Engine.Frame();
            bool ayalaRound = state == 1;
            Assert.Equal(ayalaRound, BL.cameraAyala.enabled);
            Assert.Equal(!ayalaRound, BL.cameraHider.enabled);
            Assert.Equal(ayalaRound, Find<zalrenoInput>("Ayala").enabled);
            Assert.Equal(!ayalaRound, Find<zalrenoAyalaEnemy>("Ayala").enabled);
            Assert.Equal(ayalaRound, Find<zalrenoBLAyala>("BL").enabled);
            Assert.Equal(!ayalaRound, Find<zalrenoBLHider>("BL").enabled);
            Assert.Equal(ayalaRound ? 0 : 1, GameObject.FindGameObjectsWithTag("Player").Length);
        }
        Assert.Equal(BL.transform.position, Find<Transform>("Player").position);
    }

    [Fact]
    public void Job3_TheOpeningHintsFollowEachOther()
    {
        Play();
        Assert.Equal("Welcome to The Lepers House", Shown);
        Engine.Run(4);
        Assert.Equal("", Shown);
        foreach (var hint in new[] { "Use The Arrow Keys to Spin", "Space Key Will Shoot Your Gun", "The Lepers Are Coming for You!" }) {
            Engine.Run(0.5f);
            Assert.Equal(hint, Shown);
            Engine.Run(4);
        }
    }

    [Fact]
    public void Job4_TheArrowsTurnAyalaBothWays()
    {
        Play();
        float speed = Find<zalrenoInput>("Ayala").nSpeed;
        Hold(1, 1);
        Assert.Equal(speed, Ayala.rotation.eulerAngles.y, 3);
        Hold(-1, 2);
        Assert.Equal(-speed, Ayala.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void Job5_SpaceShootsTheNearestLeperWithin35Units()
    {
        var far = FirstLeper().gameObject;
        Engine.Run(0.5f);
        Press("space");
        Assert.Contains(far, Engine.scene);
        Assert.Equal(Find<zalrenoInput>("Ayala").boomOrigin.position, GameObject.Find("Boom").transform.position);
        Engine.Run(10.5f);
        var near = Lepers.Where(l => l.transform.position.z > 1).OrderBy(l => l.transform.position.z).First();
        Assert.InRange(near.transform.position.z, 2, 35);
        Press("space");
        Assert.DoesNotContain(near, Engine.scene);
    }

    [Fact]
    public void Job6_EachSpawnerMakesALeperAtEachOfItsTimesOnItsPath()
    {
        Play();
        Engine.Run(0.95f);
        Assert.Empty(Lepers);
        Engine.Run(0.1f);
        Assert.Equal(1, OnPath(0));
        Engine.Run(9);
        // The fourteenth leper makes spawner_3 add one more (job 10).
        Assert.Equal(new[] { 4, 4, 4, 5 }, Enumerable.Range(0, 4).Select(OnPath));
        Engine.Run(2);
        Assert.Equal(17, Lepers.Length);
    }

    [Fact]
    public void Job7_ALeperWalksItsPathWaitingAtEachNode()
    {
        var walker = FirstLeper();
        Engine.Run(4);
        Assert.Equal(2, walker.nCurrNode);
        var atNode = walker.transform.position;
        Assert.InRange(atNode.z, 40, 41);
        Engine.Run(1.5f);
        Assert.Equal(atNode, walker.transform.position);
        Engine.Run(3.5f);
        Assert.True(walker.transform.position.z < atNode.z);
        Engine.Run(8.5f);
        Assert.Equal(1, walker.nCurrNode);
    }

    [Fact]
    public void Job8_ALeperThatTouchesAyalaLosesTheRound()
    {
        Play();
        RunUntil(() => Shown == "You Lose", 20);
        Assert.Contains(Lepers, l => (l.transform.position - Ayala.position).magnitude < 1.5f);
        Engine.Run(4.9f);
        Assert.Equal(1, Application.loadedLevel);
        Engine.Run(0.1f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Job9_SurvivingNinetySecondsWinsAndTurnsToTheHiderRound()
    {
        Play();
        RunUntil(() => {
            Assert.NotEqual("You Lose", Shown);
            Press("space");
            Press("space");
            Press("space");
            Hold(1, 1);
            return Shown == "You Win";
        }, 92);
        Assert.InRange(Time.time, 90, 92);
        Assert.Empty(Lepers);
        Assert.True(BL.cameraHider.enabled);
        Assert.False(BL.cameraAyala.enabled);
        Assert.True(Find<zalrenoAyalaEnemy>("Ayala").enabled);
        Assert.NotNull(GameObject.FindWithTag("Player"));
        RunUntil(() => Shown == "Some Crazy Dude is Shooting Everyone!", 7);
    }

    [Fact]
    public void Job10_TheFourteenthLeperBringsOneMore()
    {
        Play();
        RunUntil(() => Lepers.Length == 14, 10);
        Engine.Frame();
        Assert.Equal(15, Lepers.Length);
        Assert.Equal(Find<Transform>("spawner_3").position, Lepers.Last().transform.position);
        Engine.Run(2);
        Assert.Equal(17, Lepers.Length);
    }

    /// <summary>Starts the hider round the way an Ayala win does.</summary>
    static void PlayHider()
    {
        Play();
        BL.ChangeToHiderMode();
        Engine.Frame();
    }

    static Vector3 Ahead(float distance) => Ayala.TransformDirection(Vector3.forward) * distance;

    [Fact]
    public void Job11_TheBeamCatchesTheHiderThreeTimes()
    {
        PlayHider();
        float heading = Ayala.rotation.eulerAngles.y;
        Engine.Run(1);
        Assert.NotEqual(heading, Ayala.rotation.eulerAngles.y);
        for (int catches = 1; catches <= 3; catches++) {
            var hider = GameObject.FindWithTag("Player");
            Assert.Equal(BL.transform.position, hider.transform.position);
            hider.transform.position = Ahead(10);
            Engine.Frame();
            Assert.DoesNotContain(hider, Engine.scene);
        }
        Assert.Null(GameObject.FindWithTag("Player"));
        Assert.Equal("You Lose", Shown);
        Assert.True(GameObject.FindWithTag("LoseCamera").camera.enabled);
        Engine.Run(5);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Job12_TheHiderWinsWithin4UnitsOfTheCentre()
    {
        PlayHider();
        var hider = Find<Transform>("Player");
        hider.position = Ahead(-5);
        Engine.Frame();
        Assert.NotEqual("You Win", Shown);
        hider.position = Ahead(-3.5f);
        Engine.Frame();
        Assert.Equal("You Win", Shown);
    }

    [Fact]
    public void Job13_ChangeToMainMenuLoadsTheMenu()
    {
        Play();
        BL.ChangeToMainMenu();
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Menu"));
    }

    [Fact]
    public void SpawnerSpawnsOnceACallAndStopsAfterItsLastTime()
    {
        Play();
        var spawner = Find<zalrenoSpawner>("spawner_0");
        spawner.Init(new float[] { 1, 2 });
        spawner.CheckTime(0.5f);
        Assert.Equal(0, OnPath(0));
        spawner.CheckTime(5);
        Assert.Equal(1, OnPath(0));
        spawner.CheckTime(5);
        spawner.CheckTime(6);
        Assert.Equal(2, OnPath(0));
    }

    [Fact]
    public void LoseInTheHiderRoundShowsItWithoutLeavingTheGame()
    {
        PlayHider();
        BL.Lose();
        Assert.Equal("You Lose", Shown);
        Engine.Run(6);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ALeperHeedsOnlyTheNextNodeOfItsOwnPath()
    {
        var walker = FirstLeper();
        walker.transform.position = Find<Transform>("pathNode_1_1").position;
        Engine.Frame();
        Assert.Equal(1, walker.nCurrNode);
        walker.transform.position = Find<Transform>("pathNode_0_1").position;
        Engine.Frame();
        Assert.Equal(2, walker.nCurrNode);
    }
}
