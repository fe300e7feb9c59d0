/*
 * Plays each stage's puzzle from its start to the completion popup, using the text commands
 * Play.Do takes: tap a target with a handler, drag the item box onto a target, call a method,
 * report a collision with hit, or wait some seconds. Most tests first take the stage's item
 * through Ready so the item box has something to drag. Assertions read either the printed lines
 * ([sound], [anim], [refused]) or object state such as active flags, sprite names and positions.
 * The wait lengths mark when each step of a puzzle has fired.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// JOBS.md J17–J31: each stage's puzzle, to its completion popup.
public class PuzzleTests
{
    /// <summary>
    /// Starts the stage past its intro and takes the item at Canvas/area1/item. Tests that need
    /// another item or another order call Play.Started and Play.TakeItem themselves.
    /// </summary>
    static void Ready(int stage)
    {
        Play.Started(stage);
        Play.TakeItem();
    }

    static bool Active(string path) { return Play.Obj(path).activeSelf; }

    /// <summary>
    /// The null-conditional gives null for a renderer with no sprite, so the assertion compares
    /// names instead of throwing.
    /// </summary>
    static string Sprite(string path) { return Play.Get<SpriteRenderer>(path).sprite?.name; }

    /// <summary>
    /// A stage counts as cleared once the completion popup object is active.
    /// </summary>
    static bool Completed() { return Active("Canvas/pop(complete)"); }

    [Fact]
    public void J17_Stage1_DoorBlackboardEraserAndTeacher()
    {
        Ready(1);
        // The door is in area2, so the test moves right first.
        Play.Do("tap Canvas/areaMove2 move_right.RightMove");
        Assert.Contains("[sound] doorse", Play.Do("tap Canvas/area2/door ClassdoorScript.DoorOpen"));
        Assert.Equal("(-3.88, 0.59, 0)", Play.Obj("Canvas/area2/door").transform.localPosition.ToString());
        Assert.True(Active("Canvas/area2/doorspace"));
        // A second tap on the open door plays no door sound, so the door opens only once.
        Assert.DoesNotContain("[sound] doorse", Play.Do("tap Canvas/area2/door ClassdoorScript.DoorOpen"));
        // Dropping the item box on the open doorway spawns the kokubanset clone; the 0.02s wait
        // lets the scene run briefly after the drop.
        var output = Play.Do("drag Canvas/Image Canvas/area2/doorspace", "wait 0.02");
        Assert.NotNull(Play.Obj("Canvas/area2/kokubanset(Clone)"));
        // Only bracketed lines are compared, and in this order: placement sound, ready sound, then
        // the teacher animator's Stage1 flag.
        Assert.Equal(new[] { "[sound] setse", "[sound] readyse", "[anim] teacher Stage1=True" }, output.Where(l => l.StartsWith("[")));
        // While the scene plays out, the invisible wall is on and the hint trigger is off, so
        // further input is blocked.
        Assert.True(Active("Canvas/invisible wall"));
        Assert.False(Play.Get<UnityEngine.EventSystems.EventTrigger>("Canvas/Hint").enabled);
        Assert.Equal("planningSprite", Sprite("Canvas/hukidashi"));
        // After 3.05s the clone has a gravity scale of 0.5 so it falls; the hit command then
        // reports its collision with the teacher.
        Play.Do("wait 3.05");
        Assert.Equal(0.5f, Play.Get<Rigidbody2D>("Canvas/area2/kokubanset(Clone)").gravityScale);
        Assert.Contains("[sound] hitse", Play.Do("hit Canvas/area2/kokubanset(Clone) Canvas/area2/teacher"));
        Assert.True(Active("Canvas/area2/teacher/Smoke"));
        // The completion popup clone appears 4s after the hit.
        Play.Do("wait 4");
        Assert.NotNull(Play.Obj("Canvas/area2/completepop1(Clone)"));
        Assert.True(Completed());
    }

    [Fact]
    public void J18_Stage2_GraffitiOnThePoster()
    {
        Ready(2);
        // Tapping the poster shows the poppos target, and the item box is then dropped on it.
        Play.Do("tap Canvas/area1/poster posterScript.posterAction", "drag Canvas/Image Canvas/area1/poppos");
        Assert.True(Active("Canvas/area1/graffitiPen"));
        // Calling pennoise directly prints the pen sound.
        Assert.Contains("[sound] pense", Play.Do("call Canvas/area1/graffitiPen graffitiPenScript.pennoise"));
        // The Stage2 flag is set by 2.6s, but completion comes only about 0.5s after it.
        Assert.Contains("[anim] graffitiPen Stage2=True", Play.Do("wait 2.6"));
        Assert.True(Active("Canvas/area1/poppos2") && !Active("Canvas/area1/poppos"));
        Assert.False(Completed());
        Play.Do("wait 0.5");
        Assert.True(Completed());
    }

    [Fact]
    public void J19_Stage3_BananaThenPeelThenSlip()
    {
        // The first drop comes before any item is taken, so nothing changes and kawanokun stays
        // active.
        Play.Started(3);
        Play.Do("drag Canvas/Image Canvas/kawanokun");
        Assert.True(Active("Canvas/kawanokun"));
        Play.TakeItem();
        // With the item taken, the same drop swaps the item sprite to bananapeel, hides kawanokun,
        // shows the slip zone and sets flg to 2.
        Play.Do("drag Canvas/Image Canvas/kawanokun");
        Assert.Equal("bananapeel", Sprite("Canvas/Image/ItemSprite"));
        Assert.True(Active("Canvas/area1/Slipzone") && !Active("Canvas/kawanokun"));
        Assert.Equal(2, PlayerPrefs.GetInt("flg"));
        // Dropping the peel on the slip zone is the next step that flg 2 allows: it plays the trap
        // sound and shows the peel and the running counter.
        Assert.Contains("[sound] trap", Play.Do("drag Canvas/Image Canvas/area1/Slipzone", "wait 0.1"));
        Assert.True(Active("Canvas/area1/BananasPeel") && Active("Canvas/area1/runningCounter"));
        // runningCounter hits counter twice before the slip.
        Play.Do("hit Canvas/area1/runningCounter Canvas/area1/counter", "hit Canvas/area1/runningCounter Canvas/area1/counter");
        // The slip sound plays within 1.05s of the second hit; after it both runner objects are
        // gone.
        Assert.Contains("[sound] slip", Play.Do("wait 1.05"));
        Assert.False(Active("Canvas/area1/runningman") || Active("Canvas/area1/runningman-foot"));
        Assert.NotNull(Play.Obj("Canvas/area1/completepop3(Clone)"));
        Assert.True(Completed());
    }

    [Fact]
    public void J19_Stage3_OtherFlagsDoNothing()
    {
        Ready(3);
        // With flg forced to 3 after the item is taken, neither drop target reacts: no sound is
        // printed and kawanokun stays.
        PlayerPrefs.SetInt("flg", 3);
        Assert.DoesNotContain(Play.Do("drag Canvas/Image Canvas/area1/Slipzone", "drag Canvas/Image Canvas/kawanokun"), l => l.StartsWith("[sound]"));
        Assert.True(Active("Canvas/kawanokun"));
    }

    [Fact]
    public void J19_Stage3_Boy1OpensTheHole()
    {
        Ready(3);
        // Here the drop on kawanokun is followed by boy1 hitting the slip zone, which shows the
        // hole and stores ana=1.
        Play.Do("drag Canvas/Image Canvas/kawanokun", "hit Canvas/area1/boy1 Canvas/area1/Slipzone");
        Assert.True(Active("Canvas/area1/ana"));
        Assert.Equal(1, PlayerPrefs.GetInt("ana"));
    }

    // A drag on the toilet paper: press, release lower (down) or higher.
    static List<string> PaperDrag(bool down)
    {
        // Press and release both go through endDragPaper on the paper, after the mouse position
        // has been set for each.
        const string paper = "tap Canvas/area1/toiret/toiletPaper toiretManager.endDragPaper";
        // down=true presses at y=300 and releases at y=100, a drop of 200; down=false does the
        // reverse. The 0.05s wait separates press from release.
        return Play.Do("mouse down 100 " + (down ? 300 : 100), paper, "wait 0.05", "mouse up 100 " + (down ? 100 : 300), paper);
    }

    [Fact]
    public void J20_Stage4_SixDownwardDragsEmptyThePaper()
    {
        Play.Started(4);
        // The clickUI tap and then the paperBG tap leave the toiret close-up active.
        Play.Do("tap Canvas/area1/toiret/toiletPaper toiretManager.clickUI");
        Play.Do("tap Canvas/area1/paperBG toiretpaperBG.paperClick", "wait 0.05");
        Assert.True(Active("Canvas/area1/toiret"));
        // In stage 4 an upward drag plays no paper sound.
        Assert.DoesNotContain("[sound] PaperSE", PaperDrag(false));
        // Tapping the roll before it is empty plays no empty sound.
        Assert.DoesNotContain("[sound] EmptySE", Play.Do("tap Canvas/area1/toiret/toiletPaper toiretManager.clickUI", "wait 1.1"));
        var sprites = new List<string>();
        // Six downward drags each play the paper sound, and the sprite after each drag is
        // recorded.
        for (int n = 0; n < 6; n++)
        {
            Assert.Contains("[sound] PaperSE", PaperDrag(true));
            sprites.Add(Play.Get<Image>("Canvas/area1/toiret/toiletPaper").sprite?.name);
        }
        // The roll shows MANY after drags 1–2, FEW after drags 3–5 and EMPTY after the sixth.
        Assert.Equal(new[] { "toilet paper-MANY", "toilet paper-MANY", "toilet paper-FEW", "toilet paper-FEW", "toilet paper-FEW", "toilet paper-EMPTY" }, sprites);
        // Once the roll is empty, the first clickUI plays the empty sound and the next is refused,
        // so the empty roll takes one tap only.
        Assert.Contains("[sound] EmptySE", Play.Do("tap Canvas/area1/toiret/toiletPaper toiretManager.clickUI"));
        Assert.Contains("[refused] Canvas/area1/toiret/toiletPaper", Play.Do("tap Canvas/area1/toiret/toiletPaper toiretManager.clickUI"));
        // 1.05s later the toilet sprite changes, the closed door and the teacher show, and 7s more
        // bring the completion popup.
        Play.Do("wait 1.05");
        Assert.Equal("enptyPaper", Sprite("Canvas/area1/Toilet"));
        Assert.True(Active("Canvas/area1/ToiletDoor_close") && !Active("Canvas/area1/ToiletDoor_open"));
        Assert.True(Active("Canvas/area1/ToiretTeacher"));
        Play.Do("wait 7");
        Assert.NotNull(Play.Obj("Canvas/area1/completepop4(Clone)"));
        Assert.True(Completed());
    }

    [Fact]
    public void J21_Stage5_PaperBoxesMopAndSkinhead()
    {
        Play.Started(5);
        // Each of the first four boxFly taps blows a paper box away with a sound; the fourth box
        // has a gravity scale of 0.5.
        Play.Do("tap Canvas/areaMove2 move_right.RightMove", "wait 0.05");
        for (int n = 1; n <= 4; n++) Assert.Contains("[sound] BlowawaySE", Play.Do("tap Canvas/area2/PaperBoxs PaperBoxManager.boxFly"));
        Assert.Equal(0.5f, Play.Get<Rigidbody2D>("Canvas/area2/PaperBox(4)").gravityScale);
        Assert.False(Play.Get<Image>("Canvas/area2/mop").enabled);
        // The fifth tap turns on the mop image and hides the box group; 2.05s later the fifth box
        // is inactive too.
        Play.Do("tap Canvas/area2/PaperBoxs PaperBoxManager.boxFly");
        Assert.True(Play.Get<Image>("Canvas/area2/mop").enabled);
        Assert.False(Active("Canvas/area2/PaperBoxs"));
        Play.Do("wait 2.05");
        Assert.False(Active("Canvas/area2/PaperBox(5)"));
        // In this stage the item to take is the mop, not the area1 item.
        Play.TakeItem("Canvas/area2/mop");
        Play.Do("tap Canvas/areaMove move_left.LeftMove");
        // The first tap on GrandTeacher changes its sprite and sets its tag to trg; a second tap
        // plays no sound, so the change happens once.
        Assert.Contains("[sound] BlowawaySE", Play.Do("tap Canvas/area1/GrandTeacher GrandTeacher.SpriteChange"));
        Assert.Equal("skinHeads", Sprite("Canvas/area1/GrandTeacher"));
        Assert.Equal("trg", Play.Obj("Canvas/area1/GrandTeacher").tag);
        Assert.DoesNotContain("[sound] BlowawaySE", Play.Do("tap Canvas/area1/GrandTeacher GrandTeacher.SpriteChange"));
        // The mop can then be dropped on the teacher, which sets its hit flag; the hit command
        // then hides the mop and the stage completes.
        Assert.Contains("[anim] mop hit=True", Play.Do("drag Canvas/Image Canvas/area1/GrandTeacher", "wait 0.05"));
        Play.Do("hit Canvas/area1/mop Canvas/area1/GrandTeacher");
        Assert.False(Active("Canvas/area1/mop"));
        Assert.NotNull(Play.Obj("Canvas/area1/completepop5(Clone)"));
        Assert.True(Completed());
    }

    [Fact]
    public void J22_Stage6_TrapAboveTheDoor()
    {
        Ready(6);
        // Stage 6 opens the door as stage 1 does, but the drop spawns UnderTrap.
        Play.Do("tap Canvas/areaMove2 move_right.RightMove", "tap Canvas/area2/door ClassdoorScript.DoorOpen");
        Assert.Contains("[anim] teacher Stage6=True", Play.Do("drag Canvas/Image Canvas/area2/doorspace", "wait 0.05"));
        Assert.NotNull(Play.Obj("Canvas/area2/UnderTrap(Clone)"));
        // After the drop: trap sound by 3.5s with smoke and a white teacher, delete sound 1s
        // later, teacher gone 2.5s after that, and completion 1s later still.
        Assert.Contains("[sound] UnderkokubanTrapSE", Play.Do("wait 3.5"));
        Assert.True(Active("Canvas/area2/Smoke"));
        Assert.Equal("whiteSprite", Sprite("Canvas/area2/teacher"));
        Assert.Contains("[sound] TeacherDeleteSE", Play.Do("wait 1"));
        Assert.True(Active("Canvas/area2/DeleteSmoke"));
        Play.Do("wait 2.5");
        Assert.False(Active("Canvas/area2/teacher"));
        Assert.False(Completed());
        Play.Do("wait 1");
        Assert.True(Completed());
    }

    [Fact]
    public void J23_Stage7_BreakTheWall()
    {
        Ready(7);
        // A single drop on classC breaks the wall at once, with its sound, sprite and smoke.
        var output = Play.Do("drag Canvas/Image Canvas/area1/classC");
        Assert.Contains("[sound] BreakWallSE", output);
        Assert.Equal("breakwallprite", Sprite("Canvas/area1/classC"));
        Assert.True(Active("Canvas/area1/Smoke"));
        // The AudioManager source is not playing after the break.
        Assert.False(Play.Get<AudioSource>("AudioManager").isPlaying);
        Play.Do("wait 1.05");
        Assert.True(Completed());
    }

    [Fact]
    public void J24_Stage8_RunnerEatsAndFlies()
    {
        Ready(8);
        // The drop starts the eat and stop-foot animations; 1.05s later they move on to the fly
        // animations.
        var output = Play.Do("drag Canvas/Image Canvas/area1/runningman");
        Assert.Contains("[anim] runningman eatBanana=True", output);
        Assert.Contains("[anim] runningman-foot stopfoot=True", output);
        output = Play.Do("wait 1.05");
        Assert.Contains("[anim] runningman IcanFly=True", output);
        Assert.Contains("[anim] runningman-foot flyfoot=True", output);
        // jetboy and complete are called directly; the complete call is enough to show the
        // completion popup.
        Assert.Contains("[sound] FlyingBoySE", Play.Do("call Canvas/area1/runningman RunningBoyScript.jetboy"));
        Play.Do("call Canvas/area1/runningman RunningBoyScript.complete");
        Assert.True(Completed());
    }

    [Fact]
    public void J25_Stage9_SixUpwardDragsEmptyThePaper()
    {
        Ready(9);
        // Dropping on papertrigger fills the toilet and brings the roll back with the FewPaper
        // sprite and its image enabled.
        Play.Do("drag Canvas/Image Canvas/area1/toiret/papertrigger");
        Assert.Equal("FillPaper", Sprite("Canvas/area1/Toilet"));
        Assert.Equal("FewPaper", Sprite("Canvas/area1/toiret/toiletPaper"));
        Assert.True(Play.Get<Image>("Canvas/area1/toiret/toiletPaper").enabled);
        // Stage 9 reverses stage 4: a downward drag plays no sound, and six upward drags empty the
        // roll.
        Assert.DoesNotContain("[sound] PaperSE", PaperDrag(true));
        for (int n = 0; n < 6; n++) PaperDrag(false);
        Assert.Equal("toilet paper-EMPTY", Sprite("Canvas/area1/toiret/toiletPaper"));
        // Tapping the empty roll hides its image and shows planningSprite; completion follows
        // about 1s later.
        Play.Do("tap Canvas/area1/toiret/toiletPaper toiretManager.clickUI", "wait 0.05");
        Assert.Equal("planningSprite", Sprite("Canvas/hukidashi"));
        Assert.False(Play.Get<Image>("Canvas/area1/toiret/toiletPaper").enabled);
        Play.Do("wait 1");
        Assert.True(Completed());
    }

    [Fact]
    public void J26_Stage10_SlipperOnTheTeacher()
    {
        Ready(10);
        // The drop hits the teacher with a sound and a white sprite, smoke shows 1s later, the
        // GrandTeacher sprite 2s after that, and completion after 4s more.
        Assert.Contains("[sound] TeacherHittingSE", Play.Do("drag Canvas/Image Canvas/area1/Teacher", "wait 0.05"));
        Assert.Equal("whiteSprite", Sprite("Canvas/area1/Teacher"));
        Play.Do("wait 1");
        Assert.True(Active("Canvas/DeleteSmoke"));
        Play.Do("wait 2");
        Assert.Equal("GrandTeacher", Sprite("Canvas/area1/Teacher"));
        Play.Do("wait 4");
        Assert.True(Completed());
    }

    [Fact]
    public void J27_Stage11_ThrowTheClassroomSign()
    {
        Ready(11);
        Play.Do("tap Canvas/areaMove2 move_right.RightMove");
        // The item is dropped on the door; the broken-window sound follows 0.5s later.
        Assert.Contains("[sound] ThrowClassSE", Play.Do("drag Canvas/Image Canvas/area2/door"));
        Assert.Contains("[sound] BrokenWindowSE", Play.Do("wait 0.5"));
        Assert.Equal("BrokenSprite", Sprite("Canvas/area2/door"));
        Play.Do("wait 0.55");
        // The invisible wall is up about 1.05s after the throw, and completion comes a second
        // later.
        Assert.True(Active("Canvas/invisible wall"));
        Play.Do("wait 1");
        Assert.True(Completed());
    }

    [Fact]
    public void J28_Stage12_PaintTheStageName()
    {
        Ready(12);
        // The drop target StageName sits outside Canvas; 3s after the drop its sprite is the
        // filled one and the pen is hidden.
        Assert.Contains("[anim] graffitiPen Stage12=True", Play.Do("drag Canvas/Image StageName", "wait 0.05"));
        Play.Do("wait 3");
        Assert.Equal("FillBrackStageName", Sprite("StageName"));
        Assert.False(Active("Canvas/graffitiPen"));
        Play.Do("wait 0.1");
        // 0.1s later both classC and deskC have a red channel below 1.
        Assert.True(Play.Get<SpriteRenderer>("Canvas/area1/classC").color.r < 1);
        Assert.True(Play.Get<SpriteRenderer>("Canvas/area1/deskC").color.r < 1);
        Play.Do("wait 1");
        Assert.Equal("planningSprite", Sprite("Canvas/hukidashi"));
        Assert.True(Completed());
    }

    [Fact]
    public void J29_Stage13_BananaMissile()
    {
        Ready(13);
        Play.Do("tap Canvas/areaMove2 move_right.RightMove");
        // Dropping on the floor fires the banana; its flying sound plays within 4s, and a second
        // later the missile is in area1.
        Assert.Contains("[anim] Banana_yuka fire=True", Play.Do("drag Canvas/Image Canvas/area2/floor", "wait 0.05"));
        Assert.Contains("[sound] FlyingBananaSE", Play.Do("wait 4"));
        Play.Do("wait 1");
        Assert.True(Active("Canvas/area1") && Active("Canvas/area1/BananaMisile"));
        // The missile hitting the runner hides both and shows the explosion; completion follows
        // 1.05s later.
        Assert.Contains("[sound] BananaHitSE", Play.Do("hit Canvas/area1/BananaMisile Canvas/area1/runningman"));
        Assert.False(Active("Canvas/area1/BananaMisile") || Active("Canvas/area1/runningman"));
        Assert.True(Active("Canvas/area1/Explosion"));
        Play.Do("wait 1.05");
        Assert.True(Completed());
    }

    [Fact]
    public void J30_Stage14_CleanTheToilet()
    {
        Ready(14);
        // One drop on the toilet starts the clean animation and plays the pen sound; 3.5s later
        // the mop is hidden and the toilet is clean.
        var output = Play.Do("drag Canvas/Image Canvas/area1/Toilet", "wait 0.05");
        Assert.Contains("[anim] CleaningMop clean=True", output);
        Assert.Contains("[sound] pense", output);
        Play.Do("wait 3.5");
        Assert.False(Active("Canvas/area1/CleaningMop"));
        Assert.Equal("CleanToilet", Sprite("Canvas/area1/Toilet"));
        Assert.True(Completed());
    }

    [Fact]
    public void J31_Stage15_SwitchBlowsUpTheSchool()
    {
        Ready(15);
        // Stage 15's item sprite is enabled and tagged Object, and is tapped rather than dragged
        // to open the switch window.
        Assert.True(Play.Get<Image>("Canvas/Image/ItemSprite").enabled);
        Assert.Equal("Object", Play.Obj("Canvas/Image/ItemSprite").tag);
        Play.Do("tap Canvas/Image/ItemSprite Switch.switchClick");
        Assert.True(Active("Canvas/switchWindow"));
        Assert.False(Play.Get<Image>("Canvas/Image/ItemSprite").enabled || Active("Canvas/areaMove2"));
        // No closes the window and turns the item sprite, the area icon and the hint back on.
        Play.Do("tap Canvas/switchWindow/No Switch.NoMethod");
        Assert.False(Active("Canvas/switchWindow"));
        Assert.True(Play.Get<Image>("Canvas/Image/ItemSprite").enabled && Active("Canvas/areaMove2") && Play.Get<Image>("Canvas/Hint").enabled);
        // Yes plays the title sound and switches to area3, hiding area1, the item box and the menu
        // bar.
        var output = Play.Do("tap Canvas/Image/ItemSprite Switch.switchClick", "tap Canvas/switchWindow/Yes Switch.YesMethod");
        Assert.Contains("[sound] Titlese", output);
        Assert.True(Active("Canvas/area3") && !Active("Canvas/area1"));
        Assert.False(Active("Canvas/Image") || Active("Canvas/menu bar"));
        // After the background tap and 1s, the button text shows with its scale past 5.8.
        Play.Do("tap Canvas/area3/TitleBG explosionBG.touch", "wait 1");
        Assert.True(Active("Canvas/area3/explosion/Button/Text"));
        Assert.True(Play.Obj("Canvas/area3/explosion/Button/Text").transform.localScale.x > 5.8f);
        // The end button still refuses taps at this point; after 2.1s more it accepts them and
        // leads to Title within 1.5s.
        Assert.Contains("[refused] Canvas/area3/explosion/Button", Play.Do("tap Canvas/area3/explosion/Button endbutton.Title"));
        Play.Do("wait 2.1");
        Assert.Contains("[scene] Title", Play.Do("tap Canvas/area3/explosion/Button endbutton.Title", "wait 1.5"));
    }
}
