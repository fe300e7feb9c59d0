// The scenes of the game, built as Unity would load them: only the objects, components, tags,
// active states and Inspector values that the scripts look up, and the Resources they load.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Register must run before Engine.Load, which calls the builder registered under a scene's name.
/// Each builder makes objects parents first, since Make finds a parent by its path. Each ends with
/// Inspector, so every object exists before fields are filled.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Title", Title);
        Engine.Register("Ending", Ending);
        for (int n = 1; n <= 15; n++)
        {
            // The copy matters: all lambdas would otherwise share n, which is 16 once the loop
            // ends, so every Stage scene would build stage 16.
            int stage = n;
            Engine.Register("Stage" + stage, () => Stage(stage));
        }
        RegisterResources();
    }

    // Blank placeholders, each named after the last part of its path.
    static void RegisterResources()
    {
        // 34 sprites: 15 stage titles, 4 stage names, 4 toilet-paper pictures for each of Stage4
        // and Stage9, and 7 other-app icons.
        foreach (string path in Enumerable.Range(1, 15).Select(n => "picture/StageTitle/stage" + n)
            .Concat(new[] { "Class", "rouka", "toilet", "teacherRoom" }.Select(r => "picture/StageName/StageName-" + r))
            .Concat(new[] { "Stage4", "Stage9" }.SelectMany(s => new[] { "FULL", "MANY", "FEW", "EMPTY" }.Select(p => "picture/" + s + "/toilet paper-" + p)))
            .Concat(Enumerable.Range(0, 7).Select(n => "picture/common/other_app_icon/Icon" + n)))
        {
            // The sprite takes the last part of its path: "picture/StageTitle/stage3" gives a
            // sprite named stage3, which is what show prints.
            Engine.AddResource(path, new Sprite(path.Substring(path.LastIndexOf('/') + 1)));
        }
        // No completepop2 is registered.
        foreach (int n in new[] { 1, 3, 4, 5 }) Engine.AddResource("prefab/completepop" + n, new GameObject("completepop" + n));
        GameObject kokuban = new GameObject("kokubanset");
        kokuban.AddComponent<Rigidbody2D>();
        kokuban.AddComponent<Collider2D>();
        kokuban.AddComponent<kokubankeshiScript>();
        // AddResource marks the object as an asset and takes it out of the roots. It therefore
        // belongs to no scene, survives each Load's Clear, and is not seen by Find, Objects or
        // Inspector.
        Engine.AddResource("picture/kokubanset", kokuban);
        Engine.AddResource("picture/UnderTrap", new GameObject("UnderTrap"));
        GameObject ruby = new GameObject("pf_ruby");
        // RubyText instantiates pf_ruby for each reading, so each copy starts with black text.
        ruby.AddComponent<Text>().color = new Color(0, 0, 0);
        Engine.AddResource("pf_ruby", ruby);
    }

    static void Title()
    {
        Make("SceneNavigator", typeof(SceneNavigator));
        Make("SEManager", typeof(SEManager), typeof(AudioSource));
        Make("Main Camera", typeof(Camera));
        Make("Canvas");
        foreach (string mode in new[] { "Normal", "Dimension", "Hell" })
        {
            GameObject start = Make("Canvas/Start(" + mode + ")", typeof(Button), typeof(Image), typeof(DifficultySelectScript));
            // While the Button is disabled, Reachable refuses a tap on any of the three starts,
            // until something enables it.
            start.GetComponent<Button>().enabled = false;
            // The Normal label differs; Dimension and Hell share one label.
            Make("Canvas/Start(" + mode + ")/Text", typeof(Text)).GetComponent<Text>().text = mode == "Normal" ? "ふつう" : "？？？";
        }
        Make("Canvas/Setting", typeof(Setting), typeof(Image));
        // Children of the hidden window are still made, because Find sees inactive objects; the
        // children start inactive in the hierarchy.
        Hidden(Make("Canvas/SettingWindow"));
        Make("Canvas/SettingWindow/Back", typeof(BackButton), typeof(Image));
        Make("Canvas/SettingWindow/Save", typeof(MenuController), typeof(Image));
        Make("Canvas/SettingWindow/Review", typeof(reviewButton), typeof(Image));
        Make("ReviewManager", typeof(ReviewManager));
        IconAppManage apps = Make("Canvas/OtherApps", typeof(IconAppManage)).GetComponent<IconAppManage>();
        // Seven store entries, Icon0 to Icon6, like the seven icon sprites, while only five icon
        // Images, Icon0 to Icon4, are made below.
        apps.IconURL_android = Enumerable.Range(0, 7).Select(n => "market://details?id=Icon" + n).ToArray();
        for (int n = 0; n < 5; n++) Make("Canvas/OtherApps/Icon" + n, typeof(Image));
        Make("Canvas/Share", typeof(SocialConnector.share), typeof(Image));
        GameObject sessionM = Make("SessionM", typeof(SessionM));
        // SessionM starts inactive, so it gets no Awake or OnEnable at load; RewardTop is handed
        // its component directly.
        sessionM.SetActive(false);
        // These fields are set here, before Inspector, which fills only fields that are still
        // null.
        RewardTop reward = Make("Canvas/Reward", typeof(RewardTop)).GetComponent<RewardTop>();
        reward.sessionM = sessionM.GetComponent<SessionM>();
        reward.rakuten = Make("Canvas/Reward/rakuten", typeof(PortalButtonClick), typeof(Image));
        reward.image = Make("Canvas/Reward/Badge", typeof(Image)).GetComponent<Image>();
        reward.badge = Make("Canvas/Reward/Badge/Text", typeof(Text)).GetComponent<Text>();
        Make("AdfurikunPlay", typeof(AdfurikunPlay));
        Make("AdfurikunUtility", typeof(AdfurikunUtility));
        Make("Canvas/Pages", typeof(DragScripttest));
        Inspector();
    }

    static void Ending()
    {
        Make("SceneNavigator", typeof(SceneNavigator));
        Make("Main Camera", typeof(Camera));
        Make("Canvas");
        // Alpha 0: the panel starts as fully transparent black.
        Make("Canvas/Panel", typeof(endingfadeout), typeof(Image)).GetComponent<Image>().color = new Color(0, 0, 0, 0);
        Hidden(Make("Canvas/Panel/NextDifficultyText", typeof(Text), typeof(RubyText)));
        Make("Canvas/FadeOut", typeof(fedaoutbutton), typeof(Image));
        Hidden(Make("Canvas/DarkWorld", typeof(Image)));
        Inspector();
    }

    // One layout for all fifteen stages; the parts of a stage's puzzle only in its stage.
    static void Stage(int stage)
    {
        Make("Manager", typeof(DefaultController), typeof(PopManager), typeof(ObjectController), typeof(AreaMoveManager),
            typeof(ActionForAfterDrag), typeof(AfterDragNonAction), typeof(MovieRewardADManager));
        Make("SEManager", typeof(SEManager), typeof(AudioSource));
        Make("AudioManager", typeof(AudioManager), typeof(AudioSource));
        Make("OtherSEManager", typeof(OtherSEManager), typeof(AudioSource));
        Make("footstep", typeof(footstepScript), typeof(AudioSource));
        Make("SEToiret", typeof(SEToiret), typeof(AudioSource));
        Make("Main Camera", typeof(Camera));
        Make("SceneNavigator", typeof(SceneNavigator));
        Make("StageName", typeof(StageNameBarScript), typeof(SpriteRenderer), typeof(Image)).tag = stage == 12 ? "trg" : "Untagged";
        Make("Canvas");
        Make("Canvas/area1");
        Make("Canvas/area1/item", typeof(ItemScript), typeof(Image)).tag = "Object";
        Hidden(Make("Canvas/area2"));
        // The mop is out of reach twice over: area2 is hidden, and the mop's Image is disabled.
        Make("Canvas/area2/mop", typeof(ItemScript), typeof(Image)).GetComponent<Image>().enabled = false;
        Hidden(Make("Canvas/areaMove", typeof(move_left), typeof(Image)));
        Hidden(Make("Canvas/areaMove2", typeof(move_right), typeof(Image)));
        GameObject item = Make("Canvas/Image", typeof(Image), typeof(DragScript));
        // With the Image disabled, Reachable refuses taps and drags on the item frame until a
        // script enables it.
        item.GetComponent<Image>().enabled = false;
        item.tag = "UI";
        item.transform.localPosition = new Vector3(-300, -740, 0);
        GameObject sprite = Make("Canvas/Image/ItemSprite", typeof(UsingItemScript), typeof(SpriteRenderer), typeof(Image), typeof(Animator));
        // Stage 15 gives ItemSprite the same Switch script that switchWindow's Yes and No carry.
        if (stage == 15) sprite.AddComponent<Switch>();
        sprite.tag = "Anim";
        sprite.SetActive(false);
        Hidden(Make("Canvas/ItemGetWindow"));
        Make("Canvas/ItemBox").tag = "UI";
        Hidden(Make("Canvas/ItemBox/Text", typeof(ItemBoxNameScript), typeof(SpriteRenderer)));
        Hidden(Make("Canvas/Textbox", typeof(TextBoxScript), typeof(Text), typeof(RubyText)));
        Make("Canvas/Hint", typeof(HintScript), typeof(Image), typeof(EventTrigger)).GetComponent<Image>().enabled = false;
        Make("Canvas/Mozaiku", typeof(MozaikuScript)).tag = "UI";
        Hidden(Make("Canvas/Hint-Window"));
        Make("Canvas/Hint-Window/Text", typeof(HintText), typeof(Text), typeof(RubyText));
        Make("Canvas/Hint-Window/Yes", typeof(YesOrNoScript), typeof(Image));
        Make("Canvas/Hint-Window/No", typeof(YesOrNoScript), typeof(Image));
        Make("Canvas/invisible wall");
        Hidden(Make("Canvas/pop(titlecall)", typeof(titlepop), typeof(SpriteRenderer), typeof(Animator)));
        Hidden(Make("Canvas/pop(start)", typeof(Startpop), typeof(SpriteRenderer)));
        Hidden(Make("Canvas/pop(ready)", typeof(Readypop)));
        Hidden(Make("Canvas/pop(complete)", typeof(Completepop), typeof(Image)));
        Make("Canvas/hukidashi", typeof(hukidashiScript), typeof(SpriteRenderer));
        Make("Canvas/menu bar");
        Make("Canvas/menu bar/Title", typeof(gotoTitle), typeof(Image));
        // Puzzle comes after the common layout because its parts are made under Canvas, area1 and
        // area2, which must already exist.
        Puzzle(stage);
        Inspector();
    }

    static void Puzzle(int stage)
    {
        // Stages 3, 8 and 13 have no case here; their parts come from the checks after the switch.
        switch (stage)
        {
            case 1:
            case 6:
            case 11:
                Make("Canvas/area2/door", typeof(ClassdoorScript), typeof(SpriteRenderer), typeof(Image)).tag = stage == 11 ? "trg" : "Object";
                Hidden(Make("Canvas/area2/doorspace")).tag = "trg";
                Hidden(Make("Canvas/area2/teacher", typeof(teacherScript), typeof(SpriteRenderer), typeof(Animator)));
                Hidden(Make("Canvas/area2/teacher/Smoke"));
                Hidden(Make("Canvas/area2/Smoke"));
                Hidden(Make("Canvas/area2/DeleteSmoke"));
                break;
            case 2:
                Make("Canvas/area1/poster", typeof(posterScript), typeof(Image));
                Hidden(Make("Canvas/area1/poppos")).tag = "trg";
                Hidden(Make("Canvas/area1/poppos2"));
                Hidden(Make("Canvas/area1/graffitiPen", typeof(graffitiPenScript), typeof(Animator)));
                break;
            case 4:
            case 9:
            case 14:
                Make("Canvas/area1/paperBG", typeof(toiretpaperBG), typeof(Image));
                // The toilet object is active only in stage 9, where the paper's Image is disabled
                // and papertrigger exists. In stages 4 and 14 the toilet, and the paper under it,
                // start inactive.
                Make("Canvas/area1/toiret").SetActive(stage == 9);
                GameObject paper = Make("Canvas/area1/toiret/toiletPaper", typeof(ToiretPaper), typeof(toiretManager), typeof(PaperSpriteChange),
                    typeof(EventTrigger), typeof(Image), typeof(SpriteRenderer));
                // Set uses reflection, which reaches toiretPaperObj whether it is public or not;
                // the field is pointed at the paper's own object.
                Set(paper.GetComponent<toiretManager>(), "toiretPaperObj", paper);
                paper.GetComponent<Image>().enabled = stage != 9;
                if (stage == 9) Make("Canvas/area1/toiret/papertrigger").tag = "trg";
                Make("Canvas/area1/Toilet", typeof(BackGroundScript), typeof(SpriteRenderer)).tag = stage == 14 ? "trg" : "Untagged";
                Make("Canvas/area1/ToiletDoor_open", typeof(Toilet_DoorScript), typeof(Image), typeof(SpriteRenderer));
                Make("Canvas/area1/ToiletDoor_close", typeof(Toilet_DoorScript), typeof(Image), typeof(SpriteRenderer));
                Hidden(Make("Canvas/area1/ToiretTeacher"));
                Hidden(Make("Canvas/area1/CleaningMop", typeof(CleaningMopScript), typeof(Animator)));
                break;
            case 5:
                Make("Canvas/area2/PaperBoxs", typeof(PaperBoxManager), typeof(Image));
                for (int n = 1; n <= 5; n++) Make("Canvas/area2/PaperBox(" + n + ")", typeof(PaperBox), typeof(Rigidbody2D));
                Make("Canvas/area1/GrandTeacher", typeof(GrandTeacher), typeof(SpriteRenderer), typeof(Image)).tag = "Object";
                Hidden(Make("Canvas/area1/mop", typeof(Animator)));
                break;
            case 7:
            case 12:
                Make("Canvas/area1/classC", typeof(BackGroundScript), typeof(SpriteRenderer), typeof(DarkWorld)).tag = stage == 7 ? "trg" : "Untagged";
                Make("Canvas/area1/deskC", typeof(SpriteRenderer), typeof(DarkWorld));
                Make("Canvas/area2/classD", typeof(SpriteRenderer), typeof(DarkWorld));
                Make("Canvas/area2/deskD", typeof(SpriteRenderer), typeof(DarkWorld));
                // All four DarkWorld scripts made just above start disabled. The scan covers the
                // whole scene built so far, which holds no other DarkWorld.
                foreach (DarkWorld dark in Engine.Objects().Select(g => g.GetComponent<DarkWorld>()).Where(d => d != null)) dark.enabled = false;
                Hidden(Make("Canvas/area1/Smoke"));
                Hidden(Make("Canvas/graffitiPen", typeof(Animator)));
                break;
            case 10:
                Make("Canvas/area1/Teacher", typeof(teacherScript), typeof(SpriteRenderer)).tag = "trg";
                Hidden(Make("Canvas/DeleteSmoke"));
                break;
            case 15:
                Hidden(Make("Canvas/switchWindow"));
                Make("Canvas/switchWindow/Yes", typeof(Switch), typeof(Image));
                Make("Canvas/switchWindow/No", typeof(Switch), typeof(Image));
                Hidden(Make("Canvas/area3"));
                Make("Canvas/area3/TitleBG", typeof(explosionBG), typeof(Image));
                Make("Canvas/area3/explosion");
                Make("Canvas/area3/explosion/Button", typeof(endbutton), typeof(Image)).GetComponent<Image>().enabled = false;
                Hidden(Make("Canvas/area3/explosion/Button/Text", typeof(EndText), typeof(Text), typeof(Shadow)));
                break;
        }
        // stage % 5 == 3 picks stages 3, 8 and 13, since 3 % 5, 8 % 5 and 13 % 5 all give 3. Only
        // stage 8 tags the runner trg.
        if (stage % 5 == 3)
        {
            Make("Canvas/area1/runningman", typeof(RunningBoyScript), typeof(Animator)).tag = stage == 8 ? "trg" : "Untagged";
            Make("Canvas/area1/runningman-foot", typeof(RunningFootScript), typeof(Animator));
        }
        if (stage == 3)
        {
            Make("Canvas/kawanokun").tag = "trg";
            // Hidden returns its argument, so the tag is set on the hidden Slipzone.
            Hidden(Make("Canvas/area1/Slipzone", typeof(ana))).tag = "trg";
            Make("Canvas/area1/boy1");
            Hidden(Make("Canvas/area1/ana"));
            Hidden(Make("Canvas/area1/BananasPeel"));
            Hidden(Make("Canvas/area1/runningCounter", typeof(runningCounterScript)));
            Make("Canvas/area1/counter").tag = "counter";
        }
        if (stage == 13)
        {
            Make("Canvas/area2/floor").tag = "trg";
            Hidden(Make("Canvas/area2/Banana_yuka", typeof(BananaScript), typeof(Animator)));
            Hidden(Make("Canvas/area1/BananaMisile", typeof(BananaScript)));
            Hidden(Make("Canvas/area1/Explosion"));
        }
    }

    // Makes the object at path (its parent must exist) with the components given.
    static GameObject Make(string path, params Type[] components)
    {
        // The name is the text after the last slash: "Canvas/area2/door" becomes door, placed
        // under Canvas/area2. A path with no slash makes a root. A parent not yet built makes
        // Host.Find return null, and .transform then throws.
        int slash = path.LastIndexOf('/');
        GameObject obj = new GameObject(path.Substring(slash + 1));
        if (slash >= 0) obj.transform.SetParent(Host.Find(path.Substring(0, slash)).transform);
        foreach (Type type in components) obj.AddComponent(type);
        return obj;
    }

    static GameObject Hidden(GameObject obj)
    {
        // Deactivates only this object; children made under it later are inactive in the hierarchy
        // through it.
        obj.SetActive(false);
        return obj;
    }

    static void Set(object target, string field, object value)
    {
        // A field name that does not exist makes GetField return null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    // What the Inspector holds: each empty public or [SerializeField] field of a script gets its
    // placeholder clip or sprite named after the field, the AudioSource on its own object, or the
    // scene's script of its type.
    static void Inspector()
    {
        // The script list is taken once, over every object, active or not, and includes disabled
        // scripts; the matching below picks from it in scene order.
        var scripts = Engine.Objects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour script in scripts)
        {
            // Walking each base type up to MonoBehaviour with DeclaredOnly reaches private fields
            // that are declared in base classes.
            for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Value-type fields box to a non-null value and so are always skipped, as are
                    // fields already set. Only public or [SerializeField] fields are filled.
                    if (f.GetValue(script) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    // For example, an empty AudioClip field named click gets a clip named click. A
                    // field typed as a script gets the first script of that type in the list,
                    // which may be the script itself, or null if the scene has none. Other types,
                    // such as GameObject or arrays, stay null.
                    if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
                    else if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite(f.Name));
                    else if (f.FieldType == typeof(AudioSource)) f.SetValue(script, script.GetComponent<AudioSource>());
                    else if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)) f.SetValue(script, scripts.FirstOrDefault(s => f.FieldType.IsInstanceOfType(s)));
                }
            }
        }
    }
}
