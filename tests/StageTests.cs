using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// JOBS.md J10–J16 and J33: what every stage does.
public class StageTests
{
    [Fact]
    public void J10_StageStartsWithTitleCallBgmAndAreaIcon()
    {
        Play.Start("Stage7", "flg=2");
        var output = Play.Do("wait 0.1");
        Assert.Equal(7, PlayerPrefs.GetInt("StageNo"));
        Assert.False(PlayerPrefs.HasKey("flg"));
        Assert.Contains("[sound] Titlese", output);
        Assert.Contains("[anim] pop(titlecall) Stage7=Trigger", output);
        Assert.Equal("stage7", Play.Get<SpriteRenderer>("Canvas/pop(titlecall)").sprite.name);
        Assert.Equal("StageName-Class", Play.Get<SpriteRenderer>("StageName").sprite.name);
        Assert.Contains("[sound] mainbgm2", Play.Do("wait 3"));
        Assert.True(Play.Obj("Canvas/pop(start)").activeSelf);
        Play.Do("wait 1");
        Assert.False(Play.Obj("Canvas/pop(start)").activeSelf);
        Assert.False(Play.Obj("Canvas/invisible wall").activeSelf);
        Assert.True(Play.Obj("Canvas/areaMove2").activeSelf);
        Assert.True(Play.Get<Image>("Canvas/Hint").enabled);
    }
}
