using UnityEngine;
using Xunit;

// Job 26: saved progress survives a restart.
public class SavedProgressTests : GameTest
{
    [Fact]
    public void ValuesChangedInThePrefsEditorAreReadBackAfterARestart()
    {
        Play.Start("settings");
        Game.Type("InputFieldCoin", "750");
        Game.Type("InputFieldBlast", "4");
        Game.Type("InputFieldFloor", "6");
        DfUserData.Instance.OptionSound = 0;
        DfUserData.Instance.SCacheRewardTime = 123.5f;

        Play.Restart("settings");

        Assert.Equal("750", Game.Text("TextCoin"));
        Assert.Equal("4", Game.Text("TextLevelSkBlast"));
        Assert.Equal("6", Game.Text("TextFloor"));
        Assert.Equal(0, DfUserData.Instance.OptionSound);
        Assert.Equal(123.5f, DfUserData.Instance.SCacheRewardTime);
        Assert.Equal(0, Game.Exceptions);
    }

    [Fact]
    public void NothingSavedGivesTheDocumentedDefaults()
    {
        Play.FreshPrefs();
        DfUserData d = DfUserData.Instance;
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { d.levelMyChar, d.levelSkillBlast, d.levelSkillHadoken, d.levelSkillAtata, d.levelSkillBrother, d.levelSkillPet });
        Assert.Equal(1, d.OptionSound);
        Assert.Equal(-1, d.OptionLanguage);
        Assert.Equal(100f, d.SCacheVital);
        Assert.Equal(900f, d.SCacheRewardTime);
        Assert.Equal(1, d.SCacheCurrentFloor);
    }
}
