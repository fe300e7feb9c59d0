/*
 * Checks the Ending scene after a stage-5 or stage-10 save: which unlock key is written, which
 * next-difficulty banner and reading appear, and how the two tap targets lead either to the Title
 * scene or to the dark world. Each test starts a fresh run with StageNo preset through Play.Start,
 * then advances time with waits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// JOBS.md J32: the Ending scene.
public class EndingTests
{
    [Fact]
    public void J32_AfterStage5_DimensionAppearsAndLeadsToTheTitle()
    {
        Play.Start("Ending", "StageNo=5");
        // A tap at 0.1s gives no Title scene within 1.5s, while the same tap made later, after the
        // banner has shown, does.
        Assert.DoesNotContain("[scene] Title", Play.Do("wait 0.1", "tap Canvas/Panel endingfadeout.gotoTitle", "wait 1.5"));
        Assert.True(PlayerPrefs.HasKey("Normal"));
        // About 1.6s in, the banner is still hidden; 0.2s more makes it show.
        Assert.False(Play.Obj("Canvas/Panel/NextDifficultyText").activeSelf);
        Play.Do("wait 0.2");
        Assert.Equal("「いじげん編」があらわれました", Play.Get<Text>("Canvas/Panel/NextDifficultyText").text);
        GameObject ruby = Play.Obj("Canvas/Panel/NextDifficultyText/pf_ruby(Clone)");
        Assert.Equal("へん", ruby.GetComponent<Text>().text);
        Assert.Equal(7, ruby.transform.localScale.x);
        Assert.Equal("RGBA(1, 1, 1, 1)", ruby.GetComponent<Text>().color.ToString());
        Assert.Contains("[scene] Title", Play.Do("tap Canvas/Panel endingfadeout.gotoTitle", "wait 1.5"));
    }

    [Fact]
    public void J32_AfterStage10_HellIsUnlocked()
    {
        Play.Start("Ending", "StageNo=10");
        Play.Do("wait 1.8");
        Assert.True(PlayerPrefs.HasKey("dimension"));
        Assert.Equal("「じごく編」があらわれました", Play.Get<Text>("Canvas/Panel/NextDifficultyText").text);
        Assert.Contains("[scene] Title", Play.Do("tap Canvas/FadeOut fedaoutbutton.fadeoutClick", "wait 1.5"));
    }

    [Fact]
    public void J32_FadeOutWithoutTheKeyShowsTheDarkWorld()
    {
        Play.Start("Ending", "StageNo=5");
        Play.Do("tap Canvas/FadeOut fedaoutbutton.fadeoutClick");
        Assert.True(Play.Obj("Canvas/DarkWorld").activeSelf);
        Assert.DoesNotContain("[scene] Title", Play.Do("wait 1.5"));
    }
}
