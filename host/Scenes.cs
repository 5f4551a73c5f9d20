// The start's scene builders: what the Unity player loads for each scene name the game asks for.
// Each creates only the objects the scripts look up or need, with their names and components,
// and wires the buttons and input fields to the handlers the scenes call. Scene files are not
// written; the art is the blank placeholders of src/Resources.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each key must match the scene name a script asks to load; logo gets only one object carrying
    /// logoscript, with no camera or canvas.
    /// </summary>
    public static void Register()
    {
        Player.RegisterScene("logo", () => new GameObject("logo").AddComponent<logoscript>());
        Player.RegisterScene("entrance", Entrance);
        Player.RegisterScene("movescene1", MoveScene1);
        Player.RegisterScene("stagechange", StageChangeScene);
        Player.RegisterScene("showdown", Showdown);
        Player.RegisterScene("settings", SettingsScene);
        Player.RegisterScene("itemscene", ItemScene);
    }

    /// <summary>
    /// Passing RectTransform to the constructor gives the object a RectTransform instead of a plain
    /// Transform; a null parent leaves it at the root, which is how each Canvas is made.
    /// </summary>
    static Transform Ui(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent);
        return go.transform;
    }

    /// <summary>
    /// A Ui object plus an Image component; dialog panels and buttons are built on it.
    /// </summary>
    static Transform Panel(string name, Transform parent)
    {
        Transform t = Ui(name, parent);
        t.gameObject.AddComponent<Image>();
        return t;
    }

    static Text Label(string name, Transform parent)
    {
        return Ui(name, parent).gameObject.AddComponent<Text>();
    }

    /// <summary>
    /// Builds a panel with a Button and `texts` child labels named Text0, Text1 and so on, then
    /// adds each handler to onClick in argument order; with no handlers the button exists but calls
    /// nothing.
    /// </summary>
    static Button Btn(string name, Transform parent, int texts, params UnityAction[] onClick)
    {
        Transform t = Panel(name, parent);
        Button b = t.gameObject.AddComponent<Button>();
        for (int i = 0; i < texts; i++) Label("Text" + i, t);
        foreach (UnityAction a in onClick) b.onClick.AddListener(a);
        return b;
    }

    /// <summary>
    /// The label part of Btn without a button: a holder whose children are named Text0 up to
    /// Text(texts-1), so a grid of 9 gets Text0..Text8.
    /// </summary>
    static void Grid(string name, Transform parent, int texts)
    {
        Transform t = Ui(name, parent);
        for (int i = 0; i < texts; i++) Label("Text" + i, t);
    }

    /// <summary>
    /// The lambda drops the submitted text and calls the handler with no arguments each time
    /// editing ends.
    /// </summary>
    static void Field(string name, Transform parent, UnityAction onEndEdit)
    {
        InputField f = Ui(name, parent).gameObject.AddComponent<InputField>();
        f.onEndEdit.AddListener(text => onEndEdit());
    }

    /// <summary>
    /// Tagged MainCamera because Camera.main only returns an active object with that tag that
    /// carries a Camera; scenes that skip this call, such as settings and logo, leave Camera.main
    /// null.
    /// </summary>
    static void MainCamera()
    {
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
    }

    /// <summary>
    /// entrance, upgrade and DfUnityADSCtrl share the one object named entrance, while DlgContinue
    /// gets its own object; the DlgContinue reference is used to wire ButtonOK.
    /// </summary>
    static void Entrance()
    {
        MainCamera();
        GameObject main = new GameObject("entrance");
        entrance ent = main.AddComponent<entrance>();
        upgrade upg = main.AddComponent<upgrade>();
        main.AddComponent<DfUnityADSCtrl>();
        DlgContinue dlg = new GameObject("DlgContinue").AddComponent<DlgContinue>();
        // An object with only a Transform; nothing is attached to it here.
        new GameObject("ExplosionSon");

        // All pages hang under the one root Canvas; a page made inactive makes its children
        // inactive in hierarchy too.
        Transform canvas = Ui("Canvas", null);
        Transform pageBase = Ui("pageBase", canvas);
        Btn("ButtonStart", pageBase, 1, ent.OnBtnStart);
        Btn("ButtonStartFast", pageBase, 2, ent.OnBtnStartwithAD);
        // Two handlers: entrance's OnBtnUpgrade is added before upgrade's, and ButtonUpgradeBack
        // keeps the same order.
        Btn("ButtonUpgrade", pageBase, 1, ent.OnBtnUpgrade, upg.OnBtnUpgrade);
        Btn("ButtonLang", pageBase, 1, ent.OnBtnLanguage);
        Btn("ButtonSound", pageBase, 0, ent.OnBtnSound);
        Btn("ButtonSettings", pageBase, 0, ent.OnBtnSettings);
        Btn("ButtonIntro", pageBase, 0, ent.OnBtnIntro);

        Transform pageExit = Ui("pageExit", canvas);
        Label("TextExitDlgMsg", pageExit);
        Btn("ButtonExitYes", pageExit, 0, ent.OnBtnExitGameYes);
        Btn("ButtonExitNo", pageExit, 0, ent.OnBtnExitGameNo);

        Transform pageContinue = Ui("pageContinue", canvas);
        Label("TextDlgMsg", pageContinue);
        Btn("ButtonOK", pageContinue, 0, dlg.OnBtnOK);

        Transform pageUpgrade = Ui("pageUpgrade", canvas);
        Label("TextCoinVal", pageUpgrade);
        Label("TextStatus", pageUpgrade);
        Label("TextNext", pageUpgrade);
        // Each upgrade button has three labels and is followed by its nine-label grid; only the
        // pet grid has three.
        Btn("ButtonMy", pageUpgrade, 3, upg.OnBtnUpgradeMyChar);
        Grid("GridMyChar", pageUpgrade, 9);
        Btn("ButtonSkillBlast", pageUpgrade, 3, upg.OnBtnUpgradeSkillBlast);
        Grid("GridSkBlast", pageUpgrade, 9);
        Btn("ButtonSkillHadoken", pageUpgrade, 3, upg.OnBtnUpgradeSkillHadoken);
        Grid("GridSkHadoken", pageUpgrade, 9);
        Btn("ButtonSkillAtata", pageUpgrade, 3, upg.OnBtnUpgradeSkillAtata);
        Grid("GridSkAtata", pageUpgrade, 9);
        Btn("ButtonSkillBrother", pageUpgrade, 3, upg.OnBtnUpgradeSkillBrother);
        Grid("GridSkBrother", pageUpgrade, 9);
        Btn("ButtonSkillPet", pageUpgrade, 3, upg.OnBtnUpgradeSkillPet);
        Grid("GridSkPet", pageUpgrade, 3);
        Btn("ButtonUpgradeBack", pageUpgrade, 0, ent.OnBtnUpgradeBack, upg.OnBtnUpgradeBack);
    }

    /// <summary>
    /// Loads the prefab at path body and clones it; if Load gives null, Instantiate throws
    /// ArgumentException, and a clone without a Rigidbody makes the last line throw
    /// NullReferenceException.
    /// </summary>
    static void SceneFighter(string name, string body, Vector3 pos, float yaw)
    {
        GameObject f = (GameObject)Object.Instantiate(Resources.Load(body));
        f.name = name;
        f.transform.position = pos;
        // Only yaw is set, turning the fighter about the vertical axis.
        f.transform.eulerAngles = new Vector3(0f, yaw, 0f);
        // Kinematic bodies are not moved by gravity or collisions, so the fighters keep the
        // positions set above.
        f.GetComponent<Rigidbody>().isKinematic = true;
    }

    static void MoveScene1()
    {
        MainCamera();
        movescene1 ms = new GameObject("movescene1").AddComponent<movescene1>();
        Transform canvas = Ui("Canvas", null);
        Label("TextScript", Panel("PanelScript", canvas));
        // This builder gives ButtonNext no handler; ButtonSkip is the only button wired here, to
        // OnBtnMain.
        Btn("ButtonNext", canvas, 0);
        Btn("ButtonSkip", canvas, 0, ms.OnBtnMain);
        // Fixed placement: daddy at (1,0,1) with yaw -120, the other two at x = -1 with yaw 120.
        SceneFighter("fighter_daddy", "modelMass/fighter_white", new Vector3(1f, 0f, 1f), -120f);
        SceneFighter("fighter_son", "modelMass/fighter_white_0", new Vector3(-1f, 0f, 0f), 120f);
        SceneFighter("fighter_badMaster", "modelMass/fighter_black_mantau", new Vector3(-1f, 0f, 1f), 120f);
    }

    static void StageChangeScene()
    {
        MainCamera();
        // Only the script and three labels, all directly under Canvas.
        new GameObject("StageChange").AddComponent<StageChange>();
        Transform canvas = Ui("Canvas", null);
        Label("TextStage", canvas);
        Label("TextEnemy", canvas);
        Label("TextMy", canvas);
    }

    /// <summary>
    /// onSkill is added first and the cooldown start second, so a click runs the skill handler
    /// before OnButtonStartCoolTime; type is set at build time, before any click.
    /// </summary>
    static void SkillButton(string name, Transform parent, eJangpungType type, UnityAction onSkill)
    {
        Button b = Btn(name, parent, 1, onSkill);
        buttonCoolTime ct = b.gameObject.AddComponent<buttonCoolTime>();
        ct.type = type;
        b.onClick.AddListener(ct.OnButtonStartCoolTime);
    }

    static void Showdown()
    {
        MainCamera();
        GameObject main = new GameObject("showdown");
        MartialArtsSchoolShowdown mass = main.AddComponent<MartialArtsSchoolShowdown>();
        // CameraHandler sits on the same object as the showdown script, and ButtonCam calls it
        // directly.
        CameraHandler cam = main.AddComponent<CameraHandler>();
        main.AddComponent<JangpungMgr>();
        main.AddComponent<DfUnityADSCtrl>();
        main.AddComponent<effectMgr>();
        // The only builder here that creates an EventSystem.
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // env and item are bare objects with only a Transform.
        new GameObject("env");
        new GameObject("item");

        Transform canvas = Ui("Canvas", null);
        // The game-over, give-up, reward and ad dialogs are Image panels under Canvas, each
        // holding its own labels and buttons.
        Transform over = Panel("PanelGameOver", canvas);
        Label("TextScoreVal", over);
        Label("TextRebirth", over);
        Btn("ButtonRebirth", over, 0, mass.OnBtnAdsRebirth);
        Btn("ButtonHome", over, 0, mass.OnBtnHome);
        Transform giveUp = Panel("PanelGiveUpDlg", canvas);
        Label("TextGiveUpMsg", giveUp);
        Btn("ButtonGiveUpYes", giveUp, 0, mass.OnBtnGiveUpDlgYes);
        Btn("ButtonGiveUpNo", giveUp, 0, mass.OnBtnGiveUpDlgNo);
        Transform reward = Panel("PanelReward", canvas);
        Label("TextRFloorVal", reward);
        Label("TextRComboVal", reward);
        Transform ad = Panel("PanelADDlg", canvas);
        Label("TextADMsg", ad);
        Btn("ButtonADYes", ad, 0, mass.OnBtnADDlgYes);
        Btn("ButtonADNo", ad, 0, mass.OnBtnADDlgNo);

        SkillButton("ButtonBlast", canvas, eJangpungType.eBlast, mass.OnBlastButton);
        SkillButton("ButtonHadoken", canvas, eJangpungType.eHadoken, mass.OnHadokenButton);
        SkillButton("ButtonAtata", canvas, eJangpungType.eAtata, mass.OnAtataButton);
        SkillButton("ButtonBrother", canvas, eJangpungType.eBrother, mass.OnBrotherButton);
        // ButtonSpeed carries two labels, Text0 and Text1; the other plain buttons have none.
        Btn("ButtonSpeed", canvas, 2, mass.OnBtnSpeed);
        Btn("ButtonSound", canvas, 0, mass.OnBtnSound);
        Btn("ButtonCam", canvas, 0, cam.OnBtnCam);
        Btn("ButtonGiveUp", canvas, 0, mass.OnBtnGiveUpDlgShow);

        // The HUD labels sit directly under Canvas rather than inside a panel.
        foreach (string name in new[] { "TextStageVal", "TextKillCount", "TextTime", "TextCoin", "TextBestVal", "TextHealth", "TextMana", "TextComboVal", "TextComboMaxVal" })
        {
            Label(name, canvas);
        }
        // SliderHealth is a bare Slider; SliderMana also gets a Fill Area child holding a Fill
        // object with an Image.
        Ui("SliderHealth", canvas).gameObject.AddComponent<Slider>();
        Transform mana = Ui("SliderMana", canvas);
        mana.gameObject.AddComponent<Slider>();
        Ui("Fill", Ui("Fill Area", mana)).gameObject.AddComponent<Image>();
    }

    static void SettingsScene()
    {
        // Settings carries the handlers for all ten fields and ButtonHome; every label and field
        // is a direct child of Canvas.
        Settings s = new GameObject("Settings").AddComponent<Settings>();
        Transform canvas = Ui("Canvas", null);
        foreach (string name in new[] { "TextCoin", "TextTrophy", "TextFloor", "TextLevelMyChar", "TextLevelSkBlast", "TextLevelSkHadoken", "TextLevelSkAtata", "TextLevelSkBrother", "TextLevelSkPet", "TextBestFloor" })
        {
            Label(name, canvas);
        }
        Field("InputFieldCoin", canvas, s.OnIFCoin);
        Field("InputFieldTrophy", canvas, s.OnIFTrophy);
        Field("InputFieldFloor", canvas, s.OnIFFloor);
        Field("InputFieldMyChar", canvas, s.OnIFMyChar);
        Field("InputFieldBlast", canvas, s.OnIFBlast);
        Field("InputFieldHadoken", canvas, s.OnIFHadoken);
        Field("InputFieldAtata", canvas, s.OnIFAtata);
        Field("InputFieldBrother", canvas, s.OnIFBrother);
        Field("InputFieldPet", canvas, s.OnIFPet);
        // Named InputBestFloor, without the Field part the other fields have.
        Field("InputBestFloor", canvas, s.OnIFBestFloor);
        Btn("ButtonHome", canvas, 0, s.OnBtnHome);
    }

    static void ItemScene()
    {
        MainCamera();
        itemscene_notused scene = new GameObject("itemscene_notused").AddComponent<itemscene_notused>();
        Transform canvas = Ui("Canvas", null);
        // TextName comes first, then title and value labels paired by the numbers 1 to 3.
        foreach (string name in new[] { "TextName", "TextTitle1", "TextVal1", "TextTitle2", "TextVal2", "TextTitle3", "TextVal3" })
        {
            Label(name, canvas);
        }
        Btn("ButtonBack", canvas, 0, scene.OnBtnBack);
        Btn("ButtonSelect", canvas, 0, scene.OnBtnSelect);
    }
}
