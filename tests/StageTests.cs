/*
 * Checks what all stages share: the intro sequence, the music and stage-name sprite picked by
 * stage number, moving between areas, taking and dropping the item, the hint flow with and without
 * a rewarded video, and the move to the next scene after a clear. Tests start a stage with
 * Play.Start, or with Play.Started to skip the intro, and then read printed lines and object
 * state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// JOBS.md J10–J16 and J33: what every stage does.
public class StageTests
{
    static bool Active(string path) { return Play.Obj(path).activeSelf; }

    [Fact]
    public void J10_StageStartsWithTitleCallBgmAndAreaIcon()
    {
        // flg=2 is saved first to show that starting a stage deletes flg, while StageNo is set to
        // the stage's number.
        Play.Start("Stage7", "flg=2");
        var output = Play.Do("wait 0.1");
        Assert.Equal(7, PlayerPrefs.GetInt("StageNo"));
        Assert.False(PlayerPrefs.HasKey("flg"));
        Assert.Contains("[sound] Titlese", output);
        // The title call is triggered with the stage's own name and shows that stage's sprite.
        Assert.Contains("[anim] pop(titlecall) Stage7=Trigger", output);
        Assert.Equal("stage7", Play.Get<SpriteRenderer>("Canvas/pop(titlecall)").sprite.name);
        Assert.Equal("StageName-Class", Play.Get<SpriteRenderer>("StageName").sprite.name);
        // The music starts by about 3.1s. The start popup then shows until about 4.1s, after which
        // the invisible wall is off and the area icon and hint are on.
        Assert.Contains("[sound] mainbgm2", Play.Do("wait 3"));
        Assert.True(Active("Canvas/pop(start)"));
        Play.Do("wait 1");
        Assert.False(Active("Canvas/pop(start)"));
        Assert.False(Active("Canvas/invisible wall"));
        Assert.True(Active("Canvas/areaMove2"));
        Assert.True(Play.Get<Image>("Canvas/Hint").enabled);
    }

    [Theory]
    [InlineData(3, "mainbgm", "StageName-rouka")]
    [InlineData(10, "mainbgm2", "StageName-teacherRoom")]
    [InlineData(11, "mainbgm3", "StageName-Class")]
    public void J10_BgmAndStageNameByRound(int stage, string bgm, string stageName)
    {
        Play.Start("Stage" + stage);
        Assert.Contains("[sound] " + bgm, Play.Do("wait 3.1"));
        Assert.Equal(stageName, Play.Get<SpriteRenderer>("StageName").sprite.name);
    }

    [Theory]
    [InlineData(4)]
    [InlineData(9)]
    [InlineData(14)]
    public void J10_ToiletStagesShowNoAreaIcon(int stage)
    {
        Play.Started(stage);
        Assert.False(Active("Canvas/areaMove2"));
        Assert.False(Active("Canvas/invisible wall"));
    }

    [Fact]
    public void J11_AreaMoveSwapsAreasAndIcons()
    {
        Play.Started(1);
        // Moving right shows area2 and the left icon and hides area1 and the right icon; moving
        // left restores the first pair.
        Assert.Contains("[sound] movese", Play.Do("tap Canvas/areaMove2 move_right.RightMove"));
        Assert.True(Active("Canvas/area2") && !Active("Canvas/area1") && Active("Canvas/areaMove") && !Active("Canvas/areaMove2"));
        Play.Do("tap Canvas/areaMove move_left.LeftMove");
        Assert.True(Active("Canvas/area1") && !Active("Canvas/area2") && Active("Canvas/areaMove2") && !Active("Canvas/areaMove"));
    }

    [Fact]
    public void J12_ItemGoesIntoTheItemBox()
    {
        Play.Started(2);
        // Taking the item hides it, shows the item sprite and the get window, sets flg to 1, and
        // turns off the hint and the area icon.
        Assert.Contains("[sound] itemgetse", Play.Do("tap Canvas/area1/item ItemScript.itemGet"));
        Assert.False(Active("Canvas/area1/item"));
        Assert.True(Active("Canvas/Image/ItemSprite") && Active("Canvas/ItemGetWindow"));
        Assert.Equal(1, PlayerPrefs.GetInt("flg"));
        Assert.False(Play.Get<Image>("Canvas/Hint").enabled);
        Assert.False(Active("Canvas/areaMove2"));
        // Tapping the item sprite starts its stage animation; for 2s the invisible wall blocks
        // input and the item sprite image is off.
        Assert.Contains("[anim] ItemSprite Stage2=True", Play.Do("tap Canvas/Image/ItemSprite UsingItemScript.Animation"));
        Assert.True(Active("Canvas/invisible wall") && Active("Canvas/ItemBox/Text"));
        Assert.False(Active("Canvas/ItemGetWindow"));
        Assert.False(Play.Get<Image>("Canvas/Image/ItemSprite").enabled);
        // After 2s the item box image is on, the wall is gone and the sprite is tagged Object;
        // calling the animation again prints no [anim] line, so it runs only once.
        Play.Do("wait 2");
        Assert.True(Play.Get<Image>("Canvas/Image").enabled);
        Assert.False(Active("Canvas/invisible wall"));
        Assert.True(Play.Get<Image>("Canvas/Hint").enabled);
        Assert.True(Active("Canvas/areaMove2"));
        Assert.Equal("Object", Play.Obj("Canvas/Image/ItemSprite").tag);
        Assert.DoesNotContain(Play.Do("call Canvas/Image/ItemSprite UsingItemScript.Animation"), l => l.StartsWith("[anim]"));
    }

    [Fact]
    public void J12_Stage14KeepsTheAreaIconOff()
    {
        // Stage 14 keeps both area icons off even after its item is ready.
        Play.Started(14);
        Play.TakeItem();
        Assert.False(Active("Canvas/areaMove2"));
        Assert.False(Active("Canvas/areaMove"));
    }

    [Fact]
    public void J13_DropOnNothingReturnsTheItem()
    {
        Play.Started(1);
        Play.TakeItem();
        // A drag with no drop target puts the item box back at (-300, -740, 0) and turns the area
        // icon and hint back on.
        Play.Do("mouse down 10 20", "drag Canvas/Image");
        Assert.Equal("(-300, -740, 0)", Play.Obj("Canvas/Image").transform.localPosition.ToString());
        Assert.True(Active("Canvas/areaMove2"));
        Assert.True(Play.Get<Image>("Canvas/Hint").enabled);
    }

    [Fact]
    public void J13_Stage2KeepsTheIconOffWhilePopposShows()
    {
        Play.Started(2);
        Play.TakeItem();
        // In stage 2, once the poster has shown poppos, a missed drop leaves the area icon off.
        Play.Do("tap Canvas/area1/poster posterScript.posterAction", "drag Canvas/Image");
        Assert.False(Active("Canvas/areaMove2"));
    }

    [Fact]
    public void J13_TheEmptyItemBoxCannotBeDragged()
    {
        Play.Started(8);
        // With nothing taken, the drag is refused and nothing else prints in the next 2s.
        var output = Play.Do("drag Canvas/Image Canvas/area1/runningman", "wait 2");
        Assert.Equal(new[] { "[refused] Canvas/Image" }, output);
    }

    [Fact]
    public void J14_FirstRoundHintShowsAtOnceWithReadings()
    {
        // In stage 1 the hint opens straight away, with no mosaic and no yes/no window.
        Play.Started(1);
        Play.Do("tap Canvas/Hint HintScript.HintOnClick");
        Assert.False(Active("Canvas/Mozaiku"));
        Assert.False(Active("Canvas/Hint"));
        Assert.Equal("こくばん消しを使おう", Play.Get<Text>("Canvas/Textbox").text);
        // Skip(1) drops the Textbox's own Text, leaving the ruby texts in order.
        var readings = Play.Obj("Canvas/Textbox").GetComponentsInChildren<Text>().Skip(1).Select(t => t.text);
        Assert.Equal(new[] { "け", "つか" }, readings);
        Assert.Equal("pf_ruby(Clone)", Play.Obj("Canvas/Textbox").transform.Find("pf_ruby(Clone)").name);
    }

    [Fact]
    public void J15_LaterRoundHintAsksForAVideo_NoGivesNoHint()
    {
        // In stage 6 the hint opens a yes/no window over an invisible wall and hides the area
        // icon.
        Play.Started(6);
        Play.Do("tap Canvas/Hint HintScript.HintOnClick");
        Assert.True(Active("Canvas/Hint-Window") && Active("Canvas/invisible wall"));
        Assert.StartsWith("いじげんのふしぎな力で", Play.Get<Text>("Canvas/Hint-Window/Text").text);
        Assert.False(Active("Canvas/areaMove2"));
        // The 0.1s wait comes before No; choosing No closes the window and leaves the hint text
        // hidden behind the mosaic.
        Play.Do("wait 0.1", "tap Canvas/Hint-Window/No YesOrNoScript.Hint_No");
        Assert.False(Active("Canvas/Hint-Window") || Active("Canvas/invisible wall"));
        Assert.True(Active("Canvas/areaMove2"));
        Assert.True(Play.Get<Image>("Canvas/Hint").enabled);
        Assert.True(Active("Canvas/Mozaiku"));
        Assert.False(Active("Canvas/Textbox"));
    }

    [Fact]
    public void J15_YesPlaysTheVideoThenShowsTheHint()
    {
        Play.Started(12);
        Play.Do("tap Canvas/Hint HintScript.HintOnClick", "wait 0.1");
        Assert.StartsWith("じごくのおごそかな力で", Play.Get<Text>("Canvas/Hint-Window/Text").text);
        // Yes plays a rewarded video and then removes the window, the wall and the mosaic, showing
        // the stage 12 hint with its reading.
        Assert.Contains("[ad] rewardedVideo played", Play.Do("tap Canvas/Hint-Window/Yes YesOrNoScript.Hint_Yes"));
        Assert.False(Active("Canvas/Hint-Window") || Active("Canvas/invisible wall") || Active("Canvas/Mozaiku"));
        Assert.Equal("「きょうしつ」を\n塗りつぶそう", Play.Get<Text>("Canvas/Textbox").text);
        Assert.Equal("ぬ", Play.Obj("Canvas/Textbox/pf_ruby(Clone)").GetComponent<Text>().text);
    }

    [Fact]
    public void J15_UnfinishedVideoGivesNoHint()
    {
        Play.Started(11);
        // With no ad available the video does not finish, so the mosaic stays and no hint text
        // shows.
        UnityEngine.Advertisements.Advertisement.HasAd = false;
        Play.Do("tap Canvas/Hint HintScript.HintOnClick", "wait 0.1", "tap Canvas/Hint-Window/Yes YesOrNoScript.Hint_Yes");
        Assert.True(Active("Canvas/Mozaiku"));
        Assert.False(Active("Canvas/Textbox"));
    }

    [Theory]
    [InlineData(3, "Stage4")]
    [InlineData(5, "Ending")]
    [InlineData(10, "Ending")]
    public void J16_ClearLeadsToTheNextStageOrTheEnding(int stage, string next)
    {
        Play.Started(stage);
        // popcomplete is called directly, so the stage clears without its puzzle being played.
        Assert.Contains("[sound] completese", Play.Do("call Manager PopManager.popcomplete"));
        Assert.True(Active("Canvas/pop(complete)"));
        Assert.False(Active("Canvas/invisible wall"));
        Assert.False(Play.Get<Image>("Canvas/Hint").enabled);
        // After the tap, the next scene loads between 1.4s and 1.5s: Stage4 after stage 3, and
        // Ending after stages 5 and 10.
        Play.Do("tap Canvas/pop(complete) Completepop.CompleteClick");
        Assert.DoesNotContain("[scene] " + next, Play.Do("wait 1.4"));
        Assert.Contains("[scene] " + next, Play.Do("wait 0.1"));
    }

    [Fact]
    public void ReadyCallBackHidesTheReadyPopTwoSecondsLater()
    {
        Play.Started(1);
        // readyCallBack runs without an exception, and the ready popup is hidden 2.1s later.
        Assert.DoesNotContain(Play.Do("call Manager PopManager.readyCallBack", "wait 2.1"), l => l.StartsWith("[exception]"));
        Assert.False(Active("Canvas/pop(ready)"));
    }

    [Fact]
    public void J33_MenuBarReturnsToTheTitle()
    {
        Play.Started(9);
        // The menu bar's Title button returns to the Title scene within 1.5s.
        Assert.Contains("[scene] Title", Play.Do("tap Canvas/menu bar/Title gotoTitle.returnTitle", "wait 1.5"));
    }
}
