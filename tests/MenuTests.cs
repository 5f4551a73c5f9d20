/*
 * Drives the menu scenes through the Play and Game helpers: each test starts a scene, optionally
 * editing the saved data through a lambda first, then clicks named buttons or presses keys and
 * reads label text by paths such as ButtonStart/Text0. DfUserData.Instance and
 * AudioListener.volume carry over a Play.Restart, so several tests change a value, restart and
 * expect to see it again. The one process-wide setting changed here, the UI culture, is put back
 * in a finally block so later tests run under the old culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1-7: boot, title screen, language, sound, exit dialog, upgrade page, continue.
public class MenuTests : GameTest
{
    [Fact]
    public void FirstBootTakesTheMachineLanguageAndKeepsIt()
    {
        // Kept so the finally block can restore the UI culture, which is global to the process and
        // would otherwise carry into every later test.
        CultureInfo before = CultureInfo.CurrentUICulture;
        try
        {
            // Under a ko-KR UI culture, the first boot is expected to pick language index 1, seen
            // both in the start label and in OptionLanguage.
            CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
            Play.Start("logo");
            Game.Wait(0.1f);
            Assert.Equal("entrance", Game.Scene);
            Assert.Equal("시작", Game.Text("ButtonStart/Text0"));
            Assert.Equal(1, DfUserData.Instance.OptionLanguage);

            // The culture moves to en-US, yet the restarted game shows the same start label, so
            // the language chosen at first boot was saved and the machine culture is not read
            // again.
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Play.Restart("logo");
            Game.Wait(0.1f);
            Assert.Equal("시작", Game.Text("ButtonStart/Text0"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = before;
        }
    }

    [Fact]
    public void TitleScreenRunsItsIntroAndOffersTheFastStartFromFloor20()
    {
        // A best floor of 41 offers the fast start at F20, half of 41 rounded down.
        Play.Start("logo", d => { d.OptionLanguage = 1; d.RecordBestFloor = 41; });
        Game.Wait(12f);
        Assert.Equal("시작", Game.Text("ButtonStart/Text0"));
        Assert.Equal("F20", Game.Text("ButtonStartFast/Text1"));
        Assert.True(Camera.main.transform.position.y < 100f);
        entrance ent = Play.Find<entrance>("entrance");
        Assert.True(Play.Private<Animator>(ent, "animBadMaster").GetCurrentAnimatorStateInfo(0).IsName("laugh"));
        List<string> moves = UnitLib.getActionListByCharType(eCharType.Type_myChar).Select(a => UnitLib.getActionData(a).actionName).ToList();
        HashSet<string> played = new HashSet<string>();
        // Samples 120 frames, collecting which of the player's action names the animSon animator
        // is in; at least three distinct names show the intro cycles through several moves.
        for (int i = 0; i < 120; i++)
        {
            Game.Frame();
            played.UnionWith(moves.Where(m => ent.animSon.GetCurrentAnimatorStateInfo(0).IsName(m)));
        }
        Assert.True(played.Count >= 3);
        Assert.Equal(0, Game.Exceptions);

        // With a best floor of 19 the fast-start label reads as null, which these tests use to
        // mean a label that is not shown.
        Play.Start("entrance", d => d.RecordBestFloor = 19);
        Assert.Null(Game.Text("ButtonStartFast/Text1"));
    }

    [Fact]
    public void LanguageButtonCyclesTheEightLanguagesAndSavesTheChoice()
    {
        Play.Start("entrance");
        upgrade upg = Play.Find<upgrade>("entrance");
        // Each click moves the language on by one: index 1, then 2, then five more clicks reach
        // index 7 (French), and one more wraps to index 0 (English), so the cycle holds eight
        // languages.
        Game.Click("ButtonLang");
        Assert.Equal("한국어", Game.Text("ButtonLang/Text0"));
        Assert.Equal("시작", Game.Text("ButtonStart/Text0"));
        // The expected text comes from DfLangLib.getStr, so the check follows the active language
        // table rather than a fixed string, and proves the upgrade grid relabels at once.
        Assert.Equal(DfLangLib.getStr(DfLangLib.STR.HEALTH), upg.textGridMyChars[0].text);
        Assert.Equal(1, DfUserData.Instance.OptionLanguage);
        Game.Click("ButtonLang");
        Assert.Equal("中国", Game.Text("ButtonLang/Text0"));
        for (int i = 0; i < 5; i++) Game.Click("ButtonLang");
        Assert.Equal("Français", Game.Text("ButtonLang/Text0"));
        Game.Click("ButtonLang");
        Assert.Equal("English", Game.Text("ButtonLang/Text0"));
        Assert.Equal("Health", upg.textGridMyChars[0].text);
        Assert.Equal(0, DfUserData.Instance.OptionLanguage);
        // The upgrade page opened after the wrap must already show English text, so the choice
        // also reaches pages opened later.
        Game.Click("ButtonUpgrade");
        Assert.Equal("Player Lv.5", Game.Text("ButtonSkillHadoken/Text1"));
    }

    [Fact]
    public void SoundButtonMutesOnTheMenuAndInTheFightAndIsRestored()
    {
        Play.Start("entrance");
        // Muting sets the global AudioListener.volume to 0 and swaps the sprite; the volume is
        // still 0 after restarting into showdown, whose own sound button then turns sound back on
        // and stores OptionSound as 1.
        Game.Click("ButtonSound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("btnSoundOff", Play.Find<Image>("ButtonSound").sprite.name);
        Play.Restart("showdown");
        Assert.Equal(0f, AudioListener.volume);
        Game.Click("ButtonSound");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("btnSoundOn", Play.Find<Image>("ButtonSound").sprite.name);
        Assert.Equal(1, DfUserData.Instance.OptionSound);
    }

    [Fact]
    public void BackKeyAsksBeforeExitingAndReopensTheMenuPage()
    {
        Play.Start("entrance");
        // Escape on the main page opens the exit dialog, and No closes it.
        Game.Key("Escape");
        Assert.Equal("Exit game?", Game.Text("TextExitDlgMsg"));
        Game.Click("ButtonExitNo");
        Assert.Null(Game.Text("TextExitDlgMsg"));

        Game.Click("ButtonUpgrade");
        Assert.Null(Game.Text("ButtonStart/Text0"));
        // On the upgrade page Escape goes back to the main page instead of asking: the start label
        // comes back and the coin label goes away.
        Game.Key("Escape");
        Assert.Equal("Start", Game.Text("ButtonStart/Text0"));
        Assert.Null(Game.Text("TextCoinVal"));

        Game.Key("Escape");
        Game.Click("ButtonExitYes");
        // Confirming the dialog is expected to set Player.QuitRequested.
        Assert.True(Player.QuitRequested);
    }

    [Fact]
    public void UpgradePageShowsStatsAndSpendsCoinsOnlyWhenEnough()
    {
        // ButtonMy/Text2 shows the price of the next level: 100 at Lv.1, which the click takes
        // from 1000 to leave 900, then 220 at Lv.2.
        Play.Start("entrance", d => d.TotalCoin = 1000);
        Game.Click("ButtonUpgrade");
        Assert.Equal("1000", Game.Text("TextCoinVal"));
        Assert.Equal("Lv.1", Game.Text("ButtonMy/Text1"));
        Assert.Equal("100", Game.Text("ButtonMy/Text2"));
        // The next-level health is 100 * 1.2f, a float a hair above 120.
        Assert.Equal(new[] { "110", "44", "↑48", "0.497Sec", "↓0.494Sec" }, new[] { Game.Text("GridMyChar/Text1"),
            Game.Text("GridMyChar/Text4"), Game.Text("GridMyChar/Text5"), Game.Text("GridMyChar/Text7"), Game.Text("GridMyChar/Text8") });
        // Parsed with the invariant culture and compared to 3 decimal places, so the float's
        // trailing digits cannot fail the check.
        Assert.Equal(120f, float.Parse(Game.Text("GridMyChar/Text2").TrimStart('↑'), CultureInfo.InvariantCulture), 3);
        Assert.Equal("Player Lv.5", Game.Text("ButtonSkillHadoken/Text1"));
        Assert.Equal("Player Lv.10", Game.Text("ButtonSkillAtata/Text1"));
        Assert.Equal("Player Lv.15", Game.Text("ButtonSkillBrother/Text1"));
        // Game.Click reports false because Hadoken opens only at Player Lv.5 and this character is
        // Lv.1.
        Assert.False(Game.Click("ButtonSkillHadoken"));

        Game.Click("ButtonMy");
        Assert.Equal("900", Game.Text("TextCoinVal"));
        Assert.Equal("Lv.2", Game.Text("ButtonMy/Text1"));
        Assert.Equal("220", Game.Text("ButtonMy/Text2"));
        // The blast skill costs 30 here (900 to 870), and its Text2 then shows the next price, 66.
        Game.Click("ButtonSkillBlast");
        Assert.Equal("870", Game.Text("TextCoinVal"));
        Assert.Equal("66", Game.Text("ButtonSkillBlast/Text2"));
        Assert.Equal(2, DfUserData.Instance.levelSkillBlast);

        while (DfUserData.Instance.TotalCoin >= UnitLib.getRequiredCoinToCharUpgrade(DfUserData.Instance.levelMyChar)) Game.Click("ButtonMy");
        int coins = DfUserData.Instance.TotalCoin, level = DfUserData.Instance.levelMyChar;
        Game.Click("ButtonMy");
        Assert.Equal(coins, DfUserData.Instance.TotalCoin);
        Assert.Equal(level, DfUserData.Instance.levelMyChar);

        Game.Click("ButtonUpgradeBack");
        Assert.Equal("Start", Game.Text("ButtonStart/Text0"));
        Assert.Equal(0, Game.Exceptions);
    }

    [Fact]
    public void SavedFloorIsOfferedAndContinued()
    {
        // A saved floor of 5 shows a continue dialog in place of the main page, and OK goes
        // straight to showdown at floor 5.
        Play.Start("entrance", d => d.SCacheCurrentFloor = 5);
        Assert.Equal("Found a saved floor.\nContinue the floor.", Game.Text("TextDlgMsg"));
        Assert.Null(Game.Text("ButtonStart/Text0"));
        Game.Click("ButtonOK");
        Game.Wait(0.1f);
        Assert.Equal("showdown", Game.Scene);
        Assert.Equal("5", Game.Text("TextStageVal"));

        // A start with no saved floor shows no dialog.
        Play.Start("entrance");
        Assert.Null(Game.Text("TextDlgMsg"));
    }
}
