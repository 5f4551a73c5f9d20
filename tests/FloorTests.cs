/*
 * Checks how a showdown floor ends or changes: clearing, the boss bonus, death and rebirth, time
 * running out, giving up and paid play speed, seeding DfUserData through Play.Start and forcing
 * private fields on the MartialArtsSchoolShowdown instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 17-20: floor clear, game over, give up, play speed.
public class FloorTests : GameTest
{
    [Fact]
    public void ClearedFloorPaysOnceAndCarriesTheFighterToTheNextFloor()
    {
        Play.Start("showdown", d => { d.levelMyChar = 20; d.TotalCoin = 7; });
        MartialArtsSchoolShowdown mass = Play.Mass;
        int before = 0;
        // Samples the private coin total each frame until the result appears, so before is the
        // total just before payment.
        Assert.True(Play.Until(() => { if (Game.Text("TextRFloorVal") != null) return true; before = Play.Private<int>(mass, "coin"); return false; }, 150f));
        int combo = int.Parse(Game.Text("TextRComboVal"));
        Assert.Equal("1", Game.Text("TextRFloorVal"));
        // Clearing pays 1 plus the combo: before 12 and combo 5 give 18.
        Assert.Equal(before + 1 + combo, Play.Private<int>(mass, "coin"));
        int paid = Play.Private<int>(mass, "coin");
        int frames = 1;
        // Counts frames until the scene leaves showdown, at most 200, keeping vital and mana from
        // before each frame so the saved cache is compared with the last values played.
        for (; Game.Scene == "showdown" && frames < 200; frames++)
        {
            paid = Play.Private<int>(mass, "coin");
            float vital = Play.Fighter.vital, mana = Play.Fighter.mana;
            Game.Frame();
            if (Game.Scene != "showdown")
            {
                Assert.Equal(vital, DfUserData.Instance.SCacheVital);
                Assert.Equal(mana, DfUserData.Instance.SCacheMana);
            }
        }
        Assert.InRange(frames, 89, 92);
        Assert.True(paid < before + 1 + combo + 10);
        // The coin total on the last frame is what TotalCoin holds after the switch.
        Assert.Equal(paid, DfUserData.Instance.TotalCoin);
        Assert.True(Play.Until(() => Game.Scene == "showdown", 1f));
        // Two frames after the reload, floor 2 shows with vital restored from the cache.
        Game.Frame();
        Game.Frame();
        Assert.Equal("2", Game.Text("TextStageVal"));
        Assert.Equal(DfUserData.Instance.SCacheVital, Play.Fighter.vital);
        Assert.Equal(2, DfUserData.Instance.RecordBestFloor);
    }

    [Fact]
    public void BossBonusIsPaidOnTenthFloorsAtOrAboveTheBestFloor()
    {
        Play.Start("showdown", d => d.RecordBestFloor = 30);
        MartialArtsSchoolShowdown mass = Play.Mass;
        // With a best floor of 30, only tenth floors at or above it pay, 200 per floor in these
        // cases: 30 gives 6000 and 40 gives 8000, while 10 is below the best and 31 is not a
        // tenth.
        Assert.Equal(6000, mass.getBossBonus(30));
        Assert.Equal(8000, mass.getBossBonus(40));
        Assert.Equal(0, mass.getBossBonus(10));
        Assert.Equal(0, mass.getBossBonus(31));
    }

    [Fact]
    public void DeathSlowsTimeShowsGameOverAndRebirthRestartsTheFloorAtFullHealth()
    {
        Play.Start("showdown", d => d.SCacheCurrentFloor = 9);
        float fov = Camera.main.fieldOfView;
        Assert.True(Play.Until(() => !Play.Fighter.isAlive(), 120f));
        Game.Frame();
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Camera.main.fieldOfView < fov);
        Assert.True(Play.Until(() => Game.Text("TextScoreVal") != null, 10f));
        Assert.Equal("9", Game.Text("TextScoreVal"));

        Game.Click("ButtonRebirth");
        Game.Wait(0.1f);
        // A scene load finishes at the end of a frame, so one more frame runs before the checks.
        Game.Frame();
        Assert.Equal("showdown", Game.Scene);
        Assert.Equal("9", Game.Text("TextStageVal"));
        Assert.Equal(Play.Fighter.vitalCap, Play.Fighter.vital);
        Assert.Null(Game.Text("TextScoreVal"));
    }

    [Fact]
    public void TimeRunningOutEndsTheFloorAndHomeKeepsTheCoins()
    {
        Play.Start("showdown", d => { d.SCacheCurrentFloor = 4; d.TotalCoin = 30; });
        // Forcing half a second of floor time and 42 coins makes a one-second wait end the floor;
        // going home then saves 42 in place of 30 and resets the floor to 1.
        Play.SetPrivate(Play.Mass, "remainTime", 0.5f);
        Play.SetPrivate(Play.Mass, "coin", 42);
        Game.Wait(1f);
        Assert.Equal("4", Game.Text("TextScoreVal"));
        Game.Click("ButtonHome");
        Assert.Equal("entrance", Game.Scene);
        Assert.Equal(42, DfUserData.Instance.TotalCoin);
        Assert.Equal(1, DfUserData.Instance.SCacheCurrentFloor);
    }

    [Fact]
    public void GiveUpAsksFirstThenGoesHome()
    {
        Play.Start("showdown", d => d.SCacheCurrentFloor = 3);
        Game.Click("ButtonGiveUp");
        Assert.Equal(DfLangLib.getStr(DfLangLib.STR.DOYOUWANTTOGIVEUP), Game.Text("TextGiveUpMsg"));
        Game.Click("ButtonGiveUpNo");
        Assert.Null(Game.Text("TextGiveUpMsg"));
        Game.Key("Escape");
        Assert.NotNull(Game.Text("TextGiveUpMsg"));
        Game.Click("ButtonGiveUpYes");
        Assert.Equal("entrance", Game.Scene);
        Assert.Equal(1, DfUserData.Instance.SCacheCurrentFloor);
    }

    [Fact]
    public void PlaySpeedDoublesWhileRewardTimeLastsAndAnAdRefillsIt()
    {
        Play.Start("showdown");
        Assert.Equal("X1", Game.Text("ButtonSpeed/Text0"));
        // Reward time shows minutes and unpadded seconds: 15:0, then 14:50 after 10 seconds at
        // double speed.
        Assert.Equal("15:0", Game.Text("ButtonSpeed/Text1"));
        Game.Click("ButtonSpeed");
        Assert.Equal("X2", Game.Text("ButtonSpeed/Text0"));
        Assert.Equal(2f, Time.timeScale);
        Game.Wait(10f);
        Assert.Equal("14:50", Game.Text("ButtonSpeed/Text1"));
        Game.Click("ButtonSpeed");
        Assert.Equal("X1", Game.Text("ButtonSpeed/Text0"));

        // With no reward time the button asks for an ad; a failed ad keeps speed 1, and the next
        // try refills 15:0 and doubles speed.
        Play.Start("showdown", d => d.SCacheRewardTime = 0f);
        Game.Click("ButtonSpeed");
        Assert.Equal(DfLangLib.getStr(DfLangLib.STR.WATCHADPLAYFAST), Game.Text("TextADMsg"));
        Game.Ad("failed");
        Game.Click("ButtonADYes");
        Game.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, DfUserData.Instance.OptionPlaySpeed);
        Game.Click("ButtonSpeed");
        Game.Click("ButtonADYes");
        Game.Frame();
        Assert.Equal("15:0", Game.Text("ButtonSpeed/Text1"));
        Assert.Equal("X2", Game.Text("ButtonSpeed/Text0"));
        Assert.Equal(2f, Time.timeScale);
    }
}
