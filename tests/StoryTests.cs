/*
 * Follows the story scenes from their entry buttons to the scene they hand off to, using Watch to
 * record each distinct text a label shows while frames run. Saved data is seeded per test through
 * Play.Start, and DfLangLib.getStr supplies the expected lines so the checks follow the active
 * language table. Game.Scene, checked after each step, marks every hand-off between stagechange,
 * showdown and entrance.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Jobs 8-11, 24, 25: new game, fast start, intro story, floor intro, settings editor, suit viewer.
public class StoryTests : GameTest
{
    // Runs frames until the scene changes or the time is up; returns each new text of the named labels.
    static List<string> Watch(float seconds, params string[] labels)
    {
        List<string> seen = new List<string>();
        // Holds each label's previous text, so a line shown for many frames is recorded once.
        Dictionary<string, string> last = new Dictionary<string, string>();
        string scene = Game.Scene;
        // Counts 60 frames per second, so 30 seconds is at most 1800 frames; the loop stops as
        // soon as Game.Scene differs from the scene at entry.
        for (int i = 0; i < seconds * 60 && Game.Scene == scene; i++)
        {
            foreach (string label in labels)
            {
                string t = Game.Text(label);
                // Null or empty text is not recorded but still overwrites last, so a label that
                // clears and then shows the same line again records it twice.
                if (!string.IsNullOrEmpty(t) && (!last.ContainsKey(label) || last[label] != t)) seen.Add(t);
                last[label] = t;
            }
            Game.Frame();
        }
        return seen;
    }

    [Fact]
    public void NewGamePlaysTheOpeningThenFloor1()
    {
        Play.Start("entrance");
        // Start goes first to stagechange, which shows Start and the two floor-0 lines, then opens
        // floor 1 with 0 of 11 kills.
        Game.Click("ButtonStart");
        Game.Frame();
        Assert.Equal("stagechange", Game.Scene);
        List<string> lines = Watch(30f, "TextStage", "TextMy");
        Assert.Equal(new[] { "Start", DfLangLib.getStr(DfLangLib.STR.STAGE0_0), DfLangLib.getStr(DfLangLib.STR.STAGE0_1) }, lines);
        Game.Frame();
        Assert.Equal("showdown", Game.Scene);
        Assert.Equal("1", Game.Text("TextStageVal"));
        Assert.Equal("0/11", Game.Text("TextKillCount"));
        // The timer begins between 178 and 180 and falls by 2, within 0.1 either way, over a
        // two-second wait, so it counts down in game time.
        float t0 = float.Parse(Game.Text("TextTime"));
        Game.Wait(2f);
        Assert.InRange(t0, 178f, 180f);
        Assert.InRange(float.Parse(Game.Text("TextTime")), t0 - 2.1f, t0 - 1.9f);
    }

    [Fact]
    public void FastStartWithAFinishedAdOpensHalfTheBestFloorAtFullHealth()
    {
        // With the ad failing, the fast start leaves the scene on entrance; clicking OK afterwards
        // leads, from the saved floor 9 and a level-100 character, into the Boss Floor intro.
        Play.Start("entrance", d => { d.RecordBestFloor = 40; d.levelMyChar = 100; d.SCacheCurrentFloor = 9; });
        Game.Key("Escape");
        Game.Ad("failed");
        Game.Click("ButtonStartFast");
        Game.Wait(0.5f);
        Assert.Equal("entrance", Game.Scene);
        Assert.Equal("Start", Game.Text("ButtonStart/Text0"));
        Game.Click("ButtonOK");
        Assert.True(Play.Until(() => Game.Scene == "stagechange", 300f));
        Game.Frame();
        Assert.Equal("Boss Floor", Game.Text("TextStage"));

        // A finished fast start from best floor 40 opens floor 20 at the full 130/130 health,
        // ignoring the saved vital of 5.
        Play.Start("entrance", d => { d.RecordBestFloor = 40; d.levelMyChar = 3; d.SCacheVital = 5f; });
        Game.Click("ButtonStartFast");
        Game.Wait(0.5f);
        Assert.Equal("stagechange", Game.Scene);
        Assert.Equal("Start", Game.Text("TextStage"));
        Watch(30f);
        Game.Frame();
        Assert.Equal("showdown", Game.Scene);
        Game.Frame();
        Assert.Equal("20", Game.Text("TextStageVal"));
        Assert.Equal("130/130", Game.Text("TextHealth"));
    }

    [Fact]
    public void IntroStoryTellsItsLinesThenReturnsOrIsSkipped()
    {
        Play.Start("entrance");
        Game.Click("ButtonIntro");
        Game.Frame();
        Assert.Equal("movescene1", Game.Scene);
        // The intro plays 13 distinct lines over 45 to 47 seconds and then returns to entrance by
        // itself.
        float start = UnityEngine.Time.time;
        List<string> lines = Watch(50f, "TextScript");
        Assert.Equal("entrance", Game.Scene);
        Assert.InRange(UnityEngine.Time.time - start, 45f, 47f);
        Assert.Equal(DfLangLib.getStr(DfLangLib.STR.HEYOLDMANNOTITSTILLGOINGON), lines[0]);
        Assert.Equal(DfLangLib.getStr(DfLangLib.STR.AFEWYEARSLATERICAMTOHIM), lines[lines.Count - 1]);
        Assert.Equal(13, lines.Count);

        // The second run waits for two later lines and checks the camera's local position a second
        // after the last; Skip then returns to entrance at once.
        Game.Click("ButtonIntro");
        Game.Frame();
        Assert.True(Play.Until(() => Game.Text("TextScript") == DfLangLib.getStr(DfLangLib.STR.MYBABYYOUSHOULDNEVERGOTOHIM), 40f));
        Assert.True(Play.Until(() => Game.Text("TextScript") == DfLangLib.getStr(DfLangLib.STR.GRANDPA), 5f));
        Game.Wait(1f);
        Assert.Equal(new UnityEngine.Vector3(0f, 1.5f, -2f), UnityEngine.Camera.main.transform.localPosition);
        Game.Click("ButtonSkip");
        Assert.Equal("entrance", Game.Scene);
        Assert.Equal(0, Game.Exceptions);
    }

    [Fact]
    public void ClearingFloor9PlaysTheBossFloorIntroThenFloor10()
    {
        // OK continues the saved floor 9; the loop waits up to 300 seconds, in one-second steps,
        // for the level-100 character to clear it.
        Play.Start("entrance", d => { d.levelMyChar = 100; d.SCacheCurrentFloor = 9; });
        Game.Click("ButtonOK");
        Game.Frame();
        Assert.Equal("9", Game.Text("TextStageVal"));
        for (int i = 0; i < 300 && Game.Scene == "showdown"; i++) Game.Wait(1f);
        Assert.Equal("stagechange", Game.Scene);
        Assert.Equal("Boss Floor", Game.Text("TextStage"));
        List<string> lines = Watch(30f, "TextEnemy", "TextMy");
        Assert.Equal(new[] { DfLangLib.getStr(DfLangLib.STR.STAGE10_1), DfLangLib.getStr(DfLangLib.STR.STAGE10_2), DfLangLib.getStr(DfLangLib.STR.STAGE10_3) }, lines);
        Game.Frame();
        Assert.Equal("showdown", Game.Scene);
        Assert.Equal("10", Game.Text("TextStageVal"));
    }

    [Fact]
    public void AnOrdinaryFloorGoesStraightToTheFight()
    {
        // An ordinary floor such as 3 has no intro, so stagechange hands off to showdown on the
        // very next frame.
        Play.FreshPrefs();
        StageLib.setCurrentFloor(3);
        Game.Start("stagechange", 1, Play.Prefs);
        Game.Frame();
        Assert.Equal("showdown", Game.Scene);
    }

    [Fact]
    public void SettingsEditorSavesNumbersAndIgnoresOtherText()
    {
        Play.Start("entrance");
        Game.Click("ButtonSettings");
        // Typed numbers are saved at once: the coins appear on TextCoin, and character level 10
        // sets both the vital cap and the current vital to 200.
        Game.Type("InputFieldCoin", "500");
        Assert.Equal("500", Game.Text("TextCoin"));
        Game.Type("InputFieldMyChar", "10");
        Assert.Equal(10, DfUserData.Instance.levelMyChar);
        Assert.Equal(200f, DfUserData.Instance.SCacheVitalCap);
        Assert.Equal(200f, DfUserData.Instance.SCacheVital);
        // Text that is not a number gives exactly one recorded exception and leaves the coins at
        // 500.
        Game.Type("InputFieldCoin", "abc");
        Assert.Equal(1, Game.Exceptions);
        Assert.Equal(500, DfUserData.Instance.TotalCoin);
        Game.Click("ButtonHome");
        Assert.Equal("entrance", Game.Scene);
    }

    [Fact]
    public void SuitViewerEnlargesAndSpinsTheSelectedSuit()
    {
        Play.Start("itemscene");
        Game.Frame();
        Assert.Equal(DfLangLib.getStr(DfLangLib.STR.FIGHTSUIT), Game.Text("TextName"));
        Assert.Equal("+0%", Game.Text("TextVal1"));
        // An 80-pixel drag to the left selects the second suit: it scales to 1, its neighbours to
        // 0.75, and the camera moves to about x 1.5.
        Game.Drag(700f, 300f, 620f, 300f, 0.2f);
        Game.Wait(1f);
        List<UnityEngine.GameObject> suits = Play.Private<List<UnityEngine.GameObject>>(Play.Find<itemscene_notused>("itemscene_notused"), "chaItemList");
        Assert.Equal(22, suits.Count);
        Assert.Equal(new[] { 0.75f, 1f, 0.75f }, suits.Take(3).Select(s => s.transform.localScale.x).ToArray());
        Assert.InRange(UnityEngine.Camera.main.transform.position.x, 1.4f, 1.6f);
        // A change in yaw across one frame shows that the selected suit spins; dragging back then
        // selects the first suit, which grows to 1.
        float yaw = suits[1].transform.localEulerAngles.y;
        Game.Frame();
        Assert.NotEqual(yaw, suits[1].transform.localEulerAngles.y);
        Game.Drag(620f, 300f, 700f, 300f, 0.2f);
        Assert.Equal(1f, suits[0].transform.localScale.x);
        Game.Click("ButtonSelect");
        Assert.Equal("entrance", Game.Scene);
    }
}
