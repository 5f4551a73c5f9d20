/*
 * Changes values both by play (sound, speed, giving up a fight) and by typing into the settings
 * editor, then restarts into each scene to read them back. Play.Restart keeps only the saved data,
 * so every value shown must come from storage.
 */
using UnityEngine.UI;
using Xunit;

// Job 26: saved progress survives a restart.
public class SavedProgressTests : GameTest
{
    [Fact]
    public void ValuesChangedInTheGameAreReadBackAfterARestart()
    {
        Play.Start("showdown");
        Game.Click("ButtonSound");
        Game.Click("ButtonSpeed");
        Game.Wait(10f);
        Game.Click("ButtonGiveUp");
        Game.Click("ButtonGiveUpYes");
        Game.Click("ButtonSettings");
        Game.Type("InputFieldCoin", "750");
        Game.Type("InputFieldBlast", "4");
        Game.Type("InputFieldFloor", "6");

        Play.Restart("settings");
        Assert.Equal("750", Game.Text("TextCoin"));
        Assert.Equal("4", Game.Text("TextLevelSkBlast"));
        Play.Restart("showdown");
        Assert.Equal("6", Game.Text("TextStageVal"));
        Assert.Equal("btnSoundOff", Play.Find<Image>("ButtonSound").sprite.name);
        Assert.StartsWith("14:", Game.Text("ButtonSpeed/Text1"));
        Assert.Equal(0, Game.Exceptions);
    }
}
