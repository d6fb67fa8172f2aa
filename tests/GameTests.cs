/*
 * Each test starts the host afresh through Play's Begin or Mission, sends player commands as text,
 * and then checks four things: what the host printed, the active scene, stored PlayerPrefs values
 * and which named objects are active. Mission opens every mission and owns every helicopter before
 * it picks one, so the gameplay tests skip the hangar and the picker. Static game state, such as
 * the counters and death flags, is read directly after the commands run.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test for each thing the game does, each from the host's start.</summary>
public class GameTests
{
    [Fact]
    public void HangarBrowsesWrappingWithSelectOrBuyByOwnership()
    {
        Begin();
        // A fresh start owns helicopter 0, so it offers select and not buy.
        Assert.True(Shown("helicopter 0") && Shown("select 0") && !Shown("buy 0"));
        // Previous from helicopter 0 wraps round to helicopter 3, which a fresh start doesn't own,
        // so it offers buy; only one helicopter is shown at a time.
        Run("tap previous");
        Assert.True(Shown("helicopter 3") && Shown("buy 3") && !Shown("select 3"));
        Assert.False(Shown("helicopter 0") || Shown("select 0"));
        Run("tap next");
        Assert.True(Shown("helicopter 0") && Shown("select 0"));
        Assert.False(Shown("helicopter 3") || Shown("buy 3"));
    }

    [Fact]
    public void BuysWithCoinsOrSaysNotEnoughCashForTwoSeconds()
    {
        Begin();
        // Coins are set after Begin, so the hangar reads this stored value when buying: 1200 minus
        // the 700 left means helicopter 1 costs 500, and boughtheli becomes 1.
        PlayerPrefs.SetInt("Points", 1200);
        Run("tap next", "tap buy 1");
        Assert.Equal(1, PlayerPrefs.GetInt("boughtheli"));
        Assert.Equal(700, PlayerPrefs.GetInt("Points"));
        Assert.True(Shown("select 1") && !Shown("buy 1") && Shown("helipurchased"));
        // The 700 left is too little for helicopter 2, so coins stay at 700, it still offers buy
        // and the not-enough-cash message shows.
        Run("tap next", "tap buy 2");
        Assert.Equal(700, PlayerPrefs.GetInt("Points"));
        Assert.True(Shown("notenoughcash") && Shown("buy 2"));
        Run("wait 2");
        Assert.False(Shown("notenoughcash") || Shown("helipurchased"));
    }

    [Fact]
    public void ChoosingAnOwnedHelicopterStoresItAndOpensThePicker()
    {
        Begin();
        // Setting boughtheli to 2 is enough for helicopter 2 to offer select.
        PlayerPrefs.SetInt("boughtheli", 2);
        Run("tap next", "tap next", "tap select 2");
        Assert.Equal(2, PlayerPrefs.GetInt("heli_to_play"));
        Assert.Equal("levelselection", Scene());
    }

    [Fact]
    public void CoinsShowAndBackGoesThroughLoadingToTheHangar()
    {
        Begin();
        PlayerPrefs.SetInt("Points", 250);
        // A short wait lets a frame refresh the coin text from the stored 250.
        Assert.Contains("text coins: 250", Run("wait 0.1"));
        // Both the back key and the back button print the Loading scene before the hangar opens
        // again.
        Assert.Contains("scene Loading", Run("back"));
        Assert.Equal("hanger", Scene());
        Assert.Contains("scene Loading", Run("tap back"));
        Assert.Equal("hanger", Scene());
    }

    [Fact]
    public void PickerUnlocksByProgressShowsTheBannerAndGoesBack()
    {
        Begin();
        // With openlevel 2, lock 3 is hidden and lock 4 shown, so missions up to openlevel plus
        // one are open; tapping level 4 only prints that it is locked.
        PlayerPrefs.SetInt("openlevel", 2);
        Assert.Contains("admob: banner Banner at BOTTOM_CENTER", Run("tap select 0"));
        Assert.False(Shown("lock 3"));
        Assert.True(Shown("lock 4"));
        Assert.Contains("tap level 4: locked", Run("tap level 4"));
        Assert.Equal("levelselection", Scene());
        Run("tap back");
        Assert.Equal("hanger", Scene());
        Run("tap select 0");
        for (int a = 0; a < 2; a++)
        {
            // The back key held down over two frames goes back once: the hangar doesn't go on.
            Input.held.Add(KeyCode.Escape);
            Engine.Frame(Host.FrameSeconds);
        }
        Input.held.Clear();
        Assert.Equal("hanger", Scene());
        // With AdsRemove set to 1, the picker opens without printing a banner.
        PlayerPrefs.SetInt("AdsRemove", 1);
        Assert.DoesNotContain("admob: banner", Run("tap select 0"));
    }

    [Fact]
    public void AMissionGoesThroughLoadingToGameplay()
    {
        Begin();
        Assert.Contains("scene Loading", Run("tap select 0", "tap level 1"));
        Assert.Equal("gameplay", Scene());
        // The chosen mission is kept in a static field that gameplay reads.
        Assert.Equal(1, levelSelection.LevelSelected);
        Assert.True(Shown("level 1") && Shown("msgpanel"));
    }

    [Fact]
    public void EachMissionIsSetUp()
    {
        // The tables are indexed by mission number, so index 0 is unused; spawn is an index into
        // heliposition and attachment a child index of the helicopter, with 0 meaning none.
        int[] reward = { 0, 100, 100, 200, 200, 300, 300, 400, 400, 400, 400 };
        int[] spawn = { 0, 0, 1, 1, 5, 2, 3, 4, 0, 4, 0 };
        int[] attachment = { 0, 0, 0, 8, 10, 0, 8, 9, 0, 9, 8 };
        for (int n = 1; n <= 10; n++)
        {
            // Helicopter 1 is chosen, so helis[1] must be the active one and helis[0] hidden.
            GameMAin g = Mission(n, 1);
            GameObject heli = g.helis[1];
            Assert.True(heli.activeSelf && g.level[n].activeSelf && !g.helis[0].activeSelf);
            Assert.Equal(reward[n], g.levelcompletecash);
            Assert.Equal(g.heliposition[spawn[n]].transform.position, heli.transform.position);
            // When attachment is 0, both sides are false and nothing is checked; otherwise that
            // child must be active, for example child 8 on mission 3.
            Assert.Equal(attachment[n] != 0, attachment[n] != 0 && heli.transform.GetChild(attachment[n]).gameObject.activeSelf);
            Assert.Equal(n == 4 || n == 7 || n == 9 ? 10f : 5f, heli.GetComponent<HelicopterController>().EngineForce);
            Assert.Equal(n == 3 || n == 6 || n == 10, g.firebutton.activeSelf);
        }
    }

    [Fact]
    public void IntroMessagesSwitchToThePlayCameraAndStartTheTruckOrTanks()
    {
        GameMAin g = Mission(2);
        Vector3 truck = g.LEVEL2TRUCK.transform.position;
        // Ok closes the intro, and a second later the play camera and controls show, the cut-scene
        // camera hides and the truck has moved.
        Run("tap ok", "wait 1");
        Assert.True(Shown("TWOMAINCAMERA 1") && Shown("controllpanel") && !Shown("level2cameraCutScne"));
        Assert.NotEqual(truck, g.LEVEL2TRUCK.transform.position);
        // After 20 more seconds, the truck sits at LEVEL2TRUCK point 2.
        Run("wait 20");
        Assert.Equal(Obj("LEVEL2TRUCK point 2").transform.position, g.LEVEL2TRUCK.transform.position);
        g = Mission(6);
        Run("tap ok", "wait 1");
        Assert.All(g.level6tanks, tank => Assert.True(tank.GetComponent<BezierMover>().enabled));
        Mission(7);
        // Mission 7 has a second message: the first ok shows msgpanel1 over TWOMAINCAMERA 2 with
        // the controls hidden, and the second ok shows the controls.
        Run("tap ok");
        Assert.True(Shown("TWOMAINCAMERA 2") && Shown("msgpanel1") && !Shown("controllpanel"));
        Run("tap ok");
        Assert.True(Shown("controllpanel") && !Shown("msgpanel1"));
    }

    [Fact]
    public void TheEngineStartsAndTheHelicopterFliesByTheSticks()
    {
        GameMAin g = Mission(1);
        Transform heli = g.helis[0].transform;
        // Lift before ignition leaves the helicopter at height 0.
        Run("tap ok", "axis Lift 1", "wait 1");
        Assert.Equal(0f, heli.position.y);
        // The lift axis stays at 1, so after ignition one second with the stick full left leaves
        // it about 5 up and 5 to the left.
        Run("tap ignition", "axis Horizontal -1", "wait 1");
        Assert.False(Shown("ignition"));
        Assert.InRange(heli.position.y, 4.9f, 5.4f);
        Assert.InRange(heli.position.x, -5.4f, -4.9f);
    }

    [Fact]
    public void RingAndLandingMissionsAreWon()
    {
        // Each row is the play for the mission at the same index in missions; mission 4 touches
        // the container, lifts and flies through one ring.
        string[][] plays =
        {
            new[] { "enter ring", "enter ring", "enter ring", "enter ring", "touch helipad" },
            new[] { "touch helipad" },
            new[] { "touch CONTAINER", "axis Lift 1", "wait 1", "enter ring" },
            new[] { "touch helipad" },
            new[] { "enter ring", "enter ring", "enter ring", "enter ring", "enter ring", "enter ring",
                    "enter ring", "enter ring", "enter ring", "enter ring", "enter ring", "touch helipad" },
        };
        int[] missions = { 1, 2, 4, 5, 8 };
        for (int a = 0; a < missions.Length; a++)
        {
            Mission(missions[a]);
            Run("tap ok", "tap ignition");
            Run(plays[a]);
            // Winning hides the controls at once, and the stats panel follows within three
            // seconds.
            Assert.False(Shown("controllpanel"));
            Run("wait 3");
            Assert.True(Shown("statsPanel"), "mission " + missions[a]);
            if (missions[a] == 4)
            {
                // lifted from the ground with the helicopter
                Assert.True(Obj("container").transform.position.y > 4.9f);
                Assert.Equal(Obj("helicopter 0").transform.position.y, Obj("container").transform.position.y);
            }
        }
        // After mission 8, ring 1 is hidden, so a ring that has been entered is put away.
        Assert.False(Shown("ring 1"));
    }

    [Fact]
    public void DropMissionsAreWonWithTheFireButton()
    {
        // Each drop mission has three targets, each needing entry and then a fire tap, so the
        // static level3stonecount reaches 3; only mission 3 also needs a landing.
        foreach (int n in new[] { 3, 6, 10 })
        {
            Mission(n);
            Run("tap ok", "tap ignition");
            Run("enter target", "tap fire", "enter target", "tap fire", "enter target", "tap fire");
            Assert.Equal(3, GameMAin.level3stonecount);
            Run(n == 3 ? "touch helipad" : "wait 0", "wait 3");
            Assert.True(Shown("statsPanel"), "mission " + n);
        }
    }

    [Fact]
    public void WaterMissionsFillAtTheLakePourOnTheFireAndTheMagnetCrashes()
    {
        GameMAin g = Mission(7);
        // Mission 7 fills in gola for five seconds and then hovers over the fire; child 11 turns
        // on while pouring, and five seconds later abovefire.fireout is set.
        Run("tap ok", "tap ok", "tap ignition", "enter gola", "wait 5", "exit gola", "enter fire");
        Assert.True(g.helis[0].transform.GetChild(11).gameObject.activeSelf);
        Run("wait 5");
        Assert.True(abovefire.fireout);
        Run("wait 3");
        Assert.True(Shown("statsPanel"));
        g = Mission(9);
        // In mission 9, entering the magnet sets died at once and turns on child 5, and the fail
        // panel follows five seconds later.
        Run("tap ok", "tap ok", "tap ignition", "enter magnet");
        Assert.True(HelicopterController.died && g.helis[0].transform.GetChild(5).gameObject.activeSelf);
        Run("wait 5");
        Assert.True(Shown("levelfailpanel"));
    }

    [Fact]
    public void TheRewardIsBankedAndTheNextMissionOpensAfterTheRatePanelOnMission3()
    {
        // Landing at once on mission 5 earns its 300 reward plus a 300 time bonus, shown as 600;
        // after ok, 50 plus 600 gives 650 coins.
        Mission(5);
        PlayerPrefs.SetInt("Points", 50);
        Run("tap ok", "touch helipad", "wait 3");
        Assert.Equal("20sec > 300", Obj("timertext").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("600", Obj("totalrewardtext").GetComponent<UnityEngine.UI.Text>().text);
        Run("tap ok", "wait 3");
        Assert.Equal(650, PlayerPrefs.GetInt("Points"));
        // openlevel was already 9 from Mission, and finishing mission 5 leaves it there.
        Assert.Equal(9, PlayerPrefs.GetInt("openlevel"));
        Assert.True(Shown("levelcompletepanel") && !Shown("statsPanel"));

        Begin();
        // From openlevel 2, winning mission 3 raises it to 3 and shows the rate panel before the
        // complete panel.
        PlayerPrefs.SetInt("openlevel", 2);
        Run("tap select 0", "tap level 3", "tap ok");
        Run("enter target", "tap fire", "enter target", "tap fire", "enter target", "tap fire", "touch helipad", "wait 3", "tap ok");
        Assert.Equal(3, PlayerPrefs.GetInt("openlevel"));
        Assert.True(Shown("rateus") && !Shown("levelcompletepanel"));
        Assert.Contains("open https://", Run("tap rate"));
        Assert.True(Shown("levelcompletepanel") && !Shown("rateus"));
    }

    [Fact]
    public void FailingShowsTheFailPanelAfterFiveSecondsWithOneAd()
    {
        Mission(1);
        // Mission 1's timer runs out within 120 seconds and sets died2; at 4.8 seconds the fail
        // panel is still hidden, and by 5.1 it shows.
        string output = Run("tap ok", "wait 120", "wait 4.8");
        Assert.True(HelicopterController.died2 && !Shown("levelfailpanel") && !Shown("controllpanel"));
        output += Run("wait 0.3", "wait 3");
        Assert.True(Shown("levelfailpanel"));
        // Splitting on the medium banner line gives two pieces only if it was printed exactly
        // once.
        Assert.Equal(2, output.Split("admob: banner MediumRectangle").Length);
    }

    [Fact]
    public void PauseResumeRestartNextAndHome()
    {
        Mission(5);
        // Pausing sets timeScale to 0, so two seconds of waiting leave the timer unchanged until
        // resume.
        Run("tap ok", "tap pause");
        float left = TimerScript.instance.timer;
        Run("wait 2");
        Assert.True(Shown("pausepanel") && !Shown("controllpanel") && Time.timeScale == 0f);
        Assert.Equal(left, TimerScript.instance.timer);
        Run("tap resume", "wait 1");
        Assert.True(!Shown("pausepanel") && Shown("controllpanel") && TimerScript.instance.timer < left);
        // Restart puts timeScale back to 1 and replays mission 5 from its intro.
        Run("tap pause", "tap restart");
        Assert.True(Time.timeScale == 1f && Shown("msgpanel") && Shown("level 5"));
        Run("tap ok", "touch helipad", "wait 3", "tap ok", "tap next");
        Assert.Equal("levelselection", Scene());
        // Home from pause goes to the hangar and clears LevelSelected to 0.
        Run("tap level 5", "tap ok", "tap pause", "tap home");
        Assert.Equal("hanger", Scene());
        Assert.Equal(0, levelSelection.LevelSelected);
    }

    [Fact]
    public void TheCameraButtonCyclesThreeViewsAndThePlayCameraOrbits()
    {
        GameMAin g = Mission(1);
        Transform heli = g.helis[0].transform;
        // Each tap steps the view: first children 6 and 3, then 7 and 1, then back to
        // TWOMAINCAMERA 1.
        Run("tap ok", "tap camera");
        Assert.True(heli.GetChild(6).gameObject.activeSelf && heli.GetChild(3).gameObject.activeSelf && !Shown("TWOMAINCAMERA 1"));
        Run("tap camera");
        Assert.True(heli.GetChild(7).gameObject.activeSelf && heli.GetChild(1).gameObject.activeSelf && !heli.GetChild(6).gameObject.activeSelf);
        Run("tap camera");
        Assert.True(Shown("TWOMAINCAMERA 1") && !heli.GetChild(7).gameObject.activeSelf && heli.GetChild(3).gameObject.activeSelf);
        Vector3 camera = Obj("TWOMAINCAMERA 1").transform.position;
        Run("wait 1");
        Vector3 moved = Obj("TWOMAINCAMERA 1").transform.position;
        Assert.NotEqual(camera, moved);
        // The play camera moves but keeps its distance to the helicopter to three decimal places,
        // so it circles it.
        Assert.Equal(Distance(camera, heli.position), Distance(moved, heli.position), 3);
    }

    [Fact]
    public void TheTimerCountsDownBeepsInItsLastTenSecondsAndEndsTheMissionAtZero()
    {
        Mission(1);
        // After 100 seconds the text shows 19 and there is no beep; by 110 fewer than ten seconds
        // remain and it beeps; by 120 the timer stops at exactly 0 and sets died2.
        Run("tap ok", "wait 100");
        AudioSource beep = Obj("timer").GetComponent<AudioSource>();
        Assert.Equal("19", Obj("timer").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(beep.isPlaying);
        Run("wait 10");
        Assert.True(beep.isPlaying);
        Run("wait 10");
        Assert.Equal(0f, TimerScript.instance.timer);
        Assert.True(HelicopterController.died2 && !beep.isPlaying && !TimerScript.instance.isTimeStarted);
    }

    /// <summary>
    /// Euclidean length of a minus b, computed in double and narrowed to float.
    /// </summary>
    static float Distance(Vector3 a, Vector3 b)
    {
        Vector3 d = a - b;
        return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
}
