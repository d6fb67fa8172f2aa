/*
 * Starts missions through Play's Mission and checks the rules the win and reward logic rests on,
 * reading static counters and flags, shown objects and displayed text after scripted commands.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The rules that the game rests on.</summary>
public class RuleTests
{
    [Fact]
    public void ARestartAfterACrashPlaysAgain()
    {
        Mission(9);
        // Restart after the magnet crash clears died, and with no crash, six seconds later the
        // fail panel stays hidden.
        Run("tap ok", "tap ok", "enter magnet", "wait 5", "tap restart");
        Assert.False(HelicopterController.died);
        Run("tap ok", "tap ok", "wait 6");
        Assert.False(Shown("levelfailpanel"));
        Assert.True(Shown("controllpanel"));
    }

    [Fact]
    public void MissionsNeedEveryRingOrTargetCountedOnceAndTheLandingWhereAsked()
    {
        Mission(1);
        // Three rings and then a landing leave RingCount at 3 and don't win mission 1.
        Run("tap ok", "enter ring", "enter ring", "enter ring", "touch helipad", "wait 3");
        Assert.Equal(3, HelicopterController.RingCount);
        Assert.False(Shown("statsPanel"));

        Mission(3);
        // A second fire tap on the same target doesn't count again, and the hit target hides;
        // three hits without a landing don't win mission 3.
        Run("tap ok", "enter target", "tap fire", "tap fire");
        Assert.Equal(1, GameMAin.level3stonecount);
        Assert.False(Shown("target 1"));
        Run("enter target", "tap fire", "enter target", "tap fire", "wait 3");
        Assert.Equal(3, GameMAin.level3stonecount);
        Assert.False(Shown("statsPanel"));
    }

    [Fact]
    public void TheTimeBonusIs100At20SecondsOrLess()
    {
        Mission(5);
        // Landing after 101 seconds gives only the 100 bonus, so the total is 300 plus 100.
        Run("tap ok", "wait 101", "touch helipad", "wait 3");
        Assert.Equal("20sec < 100", Obj("timertext").GetComponent<Text>().text);
        Assert.Equal("400", Obj("totalrewardtext").GetComponent<Text>().text);
    }

    [Fact]
    public void TheFireIsOutOnlyWhenAFullTankIsPouredOverIt()
    {
        Mission(7);
        Image tank = Obj("waterintank").GetComponent<Image>();
        // Hovering with an empty tank doesn't put the fire out; a full tank poured for one second
        // drops to between 0.7 and 0.8, and leaving then keeps the fire burning.
        Run("tap ok", "tap ok", "enter fire", "wait 2", "exit fire");
        Assert.False(abovefire.fireout);
        Run("enter gola", "wait 5", "exit gola");
        Assert.Equal(1f, tank.fillAmount);
        Run("enter fire", "wait 1", "exit fire", "wait 2");
        Assert.InRange(tank.fillAmount, 0.7f, 0.8f);
        Assert.False(abovefire.fireout || Shown("statsPanel"));
    }

    [Fact]
    public void LaterOnTheRatePanelShowsTheCompletePanelWithOneAd()
    {
        Mission(3);
        // Choosing later on the rate panel shows the complete panel and prints the medium banner
        // exactly once.
        Run("tap ok", "enter target", "tap fire", "enter target", "tap fire", "enter target", "tap fire", "touch helipad", "wait 3");
        string output = Run("tap ok", "tap later");
        Assert.True(Shown("levelcompletepanel") && !Shown("rateus"));
        Assert.Equal(2, output.Split("admob: banner MediumRectangle").Length);
    }
}
