// The host's scenes: each scene the scripts load, built from their real classes with the public
// fields wired as a scene file would. Art and sound are blank placeholders; UI positions are in
// canvas units, world positions in metres.
using System.Collections.Generic;
using CoverShooter;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build swaps in a fresh 53-slot text table and calls one builder. Each builder makes GameObjects
/// with new, adds the scripts' components and fills their public fields. The helpers at the bottom
/// (Rect, World, Add, Label, L) make and place every object.
/// </summary>
public static class Scenes
{
    // UI_Lang's 53 texts, placed by the parts of the scene that show them.
    static Text[] lang;

    /// <summary>
    /// Unknown names log an error and build nothing. For the four goal scenes, "Left" in the name
    /// gives side -8 (else 8) and "Down" gives height -6 (else 6). So "AT_02_Goal_Left_Down" builds
    /// BuildGoal(-8, -6) and "AT_02_Goal" builds BuildGoal(8, 6).
    /// </summary>
    public static void Build(string name)
    {
        // The table is fresh on every build, so no Text from an earlier scene reaches UI_Lang. The
        // title and both stage kinds fill all 53 slots before Lang copies them.
        lang = new Text[53];
        if (name == "AT_00_Top")
            BuildTop();
        else if (name == "AT_01_Annihilate" || name == "AT_01_Annihilate_non")
            BuildSurvival(name == "AT_01_Annihilate_non");
        else if (name == "AT_02_Goal" || name == "AT_02_Goal_Down" || name == "AT_02_Goal_Left_Up" || name == "AT_02_Goal_Left_Down")
            BuildGoal(name.Contains("Left") ? -8 : 8, name.Contains("Down") ? -6 : 6);
        else
            Debug.LogError("no scene named " + name);
    }

    static void BuildTop()
    {
        Manager_Audio audio = Audio("BGM_Title");
        RectTransform canvas = Rect("Canvas", null);
        Manager_Top top = new GameObject("Manager_Top").AddComponent<Manager_Top>();
        top.mTop = Rect("Title", canvas);
        // ModeSelect, and every panel below that starts at x -2000, sits far left of the canvas
        // origin. Of the five mode panels only Mode_Annihilate starts at 0.
        RectTransform select = top.mModeSelect = Rect("ModeSelect", canvas, -2000);
        // The five mode buttons form a column at x -280, 75 units apart, from y 137 down to -163.
        top.mButton_Annihilate = Rect("Button_Annihilate", select, -280, 137);
        top.mButton_TheStairs = Rect("Button_TheStairs", select, -280, 62);
        top.mButton_Sniping = Rect("Button_Sniping", select, -280, -13);
        top.mButton_Indoor = Rect("Button_Indoor", select, -280, -88);
        top.mButton_UrbanArea = Rect("Button_UrbanArea", select, -280, -163);
        // Texts 0 to 4 are the buttons' captions, centred on each button.
        L(0, top.mButton_Annihilate, 0, 0);
        L(1, top.mButton_TheStairs, 0, 0);
        L(2, top.mButton_Sniping, 0, 0);
        L(3, top.mButton_Indoor, 0, 0);
        L(4, top.mButton_UrbanArea, 0, 0);
        top.mMode_Annihilate = Rect("Mode_Annihilate", select);
        top.mMode_TheStairs = Rect("Mode_TheStairs", select, -2000);
        top.mMode_Sniping = Rect("Mode_Sniping", select, -2000);
        top.mMode_Indoor = Rect("Mode_Indoor", select, -2000);
        top.mMode_UrbanArea = Rect("Mode_UrbanArea", select, -2000);
        // Only the three modes with no start panel get a text here. Annihilate's and TheStairs'
        // texts (5 to 19) are placed by their start panels below.
        L(20, top.mMode_Sniping, 0, 0);
        L(21, top.mMode_Indoor, 0, 0);
        L(22, top.mMode_UrbanArea, 0, 0);

        // Both start panels share one layout. An animated image sits at (250, 150), with frames
        // from Sprites, and the title text is at y 150. Option rows lie at y 110, 20 and -70, with
        // a heading text between each pair, and the start button at y -170 carries the last text.
        Start_Annihilate rush = Add<Start_Annihilate>("Start_Annihilate", top.mMode_Annihilate);
        rush.mListAnimSpr = Sprites("Rush");
        rush.mImgAnim = Add<Image>("RushAnim", rush.transform, 250, 150);
        L(5, rush.transform, 0, 150);
        // The three time options give images at x -100, 0 and 100, carrying texts 6, 7 and 8.
        rush.mListImgTime = Options(rush.transform, 110, "Time30", 6, "Time60", 7, "Time90", 8);
        L(9, rush.transform, 0, 60);
        // An index of -1 leaves the enemy and obstacle toggles without a text.
        rush.mListImgeEnemy = Options(rush.transform, 20, "EnemyOn", -1, "EnemyOff", -1);
        L(10, rush.transform, 0, -30);
        rush.mListImgMapObj = Options(rush.transform, -70, "ObstacleOn", -1, "ObstacleOff", -1);
        L(11, Rect("RushStart", rush.transform, 0, -170), 0, 0);

        Start_Goal stairs = Add<Start_Goal>("Start_Goal", top.mMode_TheStairs);
        stairs.mListAnimSpr = Sprites("Stairs");
        stairs.mImgAnim = Add<Image>("StairsAnim", stairs.transform, 250, 150);
        L(12, stairs.transform, 0, 150);
        stairs.mListImgTurn = Options(stairs.transform, 110, "TurnRight", 13, "TurnLeft", 14);
        L(15, stairs.transform, 0, 60);
        stairs.mListImgGoal = Options(stairs.transform, 20, "StairsUp", 16, "StairsDown", 17);
        L(18, stairs.transform, 0, -30);
        stairs.mListImgEnemy = Options(stairs.transform, -70, "GoalEnemyOn", -1, "GoalEnemyOff", -1);
        L(19, Rect("StairsStart", stairs.transform, 0, -170), 0, 0);

        Open_Setting setting = Settings(canvas, audio);
        setting.mTransModeMenu = select;
        // Texts 49 to 52 have no place on the title screen. They are parked together on a holder
        // at x -2000 so that no slot of the table stays null.
        RectTransform results = Rect("ResultTexts", canvas, -2000);
        for (int i = 49; i < 53; i++) L(i, results, 0, 0);
        // Lang must run after Settings: it finds LangJP and LangEN by name, and those images exist
        // only once Settings has made them.
        Lang();
    }

    /// <summary>
    /// Stage builds the shared UI and player with the carbine on button 2. Then four spawn points
    /// share one enemy object, and two obstacles are added unless noObstacles is set.
    /// </summary>
    static void BuildSurvival(bool noObstacles)
    {
        Manager_Audio audio = Audio("BGM_Rush");
        Manager_Survival manager = new GameObject("Manager").AddComponent<Manager_Survival>();
        manager.isMapNon = noObstacles;
        Stage(manager, audio, "Carbine", 0);

        // One enemy is built at the origin and passed to Engine.MakePrefab. Every spawn point
        // below gets that same object as mPrefabEnemy.
        GameObject enemy = Enemy("Enemy", Vector3.zero);
        Engine.MakePrefab(enemy);
        manager.mListEnemyPoint = new List<EnemySpawnPoint>();
        // The spawn points form an arc in front of the player, who starts at the origin, from (-6,
        // 0, 12) round to (10, 0, 6).
        foreach (Vector3 p in new[] { new Vector3(-6, 0, 12), new Vector3(0, 0, 15), new Vector3(6, 0, 12), new Vector3(10, 0, 6) })
        {
            EnemySpawnPoint point = World("SpawnPoint", p).AddComponent<EnemySpawnPoint>();
            point.mPrefabEnemy = enemy;
            manager.mListEnemyPoint.Add(point);
        }
        // The two spheres of radius 1 stand 9 m ahead and 3 m to either side, between the player
        // and the spawn points.
        if (!noObstacles)
            foreach (Vector3 p in new[] { new Vector3(-3, 1, 9), new Vector3(3, 1, 9) })
                World("Obstacle", p).AddComponent<SphereCollider>().radius = 1;
    }

    // The goal lies to the right or left (side) and above or below (height); the stairs themselves
    // are art, so the goal's trigger reaches every height.
    static void BuildGoal(float side, float height)
    {
        Manager_Audio audio = Audio("BGM_Stairs");
        Manager_Goal manager = new GameObject("Manager").AddComponent<Manager_Goal>();
        // Type 1 gives button 2 the shotgun, with a 6-round clip (see PlayerGun).
        Stage(manager, audio, "Shotgun", 1);

        Goal_Area goal = World("Goal", new Vector3(side, height, 12)).AddComponent<Goal_Area>();
        goal.mManager = manager;
        CapsuleCollider area = goal.gameObject.AddComponent<CapsuleCollider>();
        area.isTrigger = true;
        area.center = Vector3.zero;
        // The trigger is centred on the goal, so a height of 40 spans 20 m above and below it. For
        // height 6 it covers y -14 to 26, ground level included, and radius 1.5 makes a 3 m wide
        // column.
        area.height = 40;
        area.radius = 1.5f;

        GameObject enemy = Enemy("Enemy", Vector3.zero);
        Engine.MakePrefab(enemy);
        Spawn_Enemy spawner = World("EnemySpawner", new Vector3(0, 0, 16)).AddComponent<Spawn_Enemy>();
        spawner.mPrefabEnemy = enemy;
        spawner.mAngleY = 180;

        // The refill point is mirrored to the side opposite the goal (x = -side), 10 m ahead. The
        // GoalEnemy is built at that point and then parented, which keeps its world position, and
        // its CharacterHealth becomes mChildHealth.
        Spawn_Enemy_Goal refill = World("EnemyRefill", new Vector3(-side, 0, 10)).AddComponent<Spawn_Enemy_Goal>();
        GameObject held = Enemy("GoalEnemy", refill.transform.position);
        held.transform.parent = refill.transform;
        refill.mChildHealth = held.GetComponent<CharacterHealth>();

        // The guard stands 6 m beyond the goal on the same side.
        GameObject guard = Enemy("Guard", new Vector3(side, 0, 18));
        guard.AddComponent<ResetOnDeath>();

        // Both lists are filled last, once every enemy and point they name exists.
        manager.mListEnemy = new List<AIController> { held.GetComponent<AIController>(), guard.GetComponent<AIController>() };
        manager.mListEnemyPoint = new List<Transform> { spawner.transform, refill.transform };
    }

    // What both stage managers share: touch controls, texts, results, settings, camera and player.
    // Button 1's gun is a rifle; button 2's is named by the stage (type 1 is a shotgun).
    static void Stage(dynamic manager, Manager_Audio audio, string primary, int primaryType)
    {
        RectTransform canvas = Rect("Canvas", null);
        RectTransform play = Rect("PlayInput", canvas);
        List<RectTransform> controls = new List<RectTransform>();
        // This order is fixed, because later lines reach controls by index. Indices 1, 3, 4, 5, 7
        // and 8 get TCKButton, 2 gets a TCKTouchpad, 6 becomes _pad1, and 7 and 8 become the
        // weapon buttons. MoveJoy, index 0, gets no component here.
        foreach (string name in new[] { "MoveJoy", "Squat", "Fire", "Jump", "Reload", "Zoom", "Pad1", "Weapon1", "Weapon2" })
            controls.Add(Rect(name, play));
        foreach (int i in new[] { 1, 3, 4, 5, 7, 8 }) controls[i].gameObject.AddComponent<TCKButton>();
        controls[2].gameObject.AddComponent<TCKTouchpad>();
        RectTransform setButton = Rect("SettingButton", canvas, 345, 140);
        RectTransform result = Rect("Result", canvas);
        RectTransform modeTexts = Rect("ModeMenuTexts", canvas, -2000);
        // Texts 0 to 22 belong to the title's mode menu. A stage only parks them on a holder at x
        // -2000, so that every slot is filled.
        for (int i = 0; i < 23; i++) L(i, modeTexts, 0, 0);
        // The result captions form a column at x -100, 50 units apart. For example, i = 51 gives y
        // = 100 - 50 × 2 = 0, the row of ResultShotHit, whose value sits at x 100.
        for (int i = 49; i < 53; i++) L(i, result, -100, 100 - 50 * (i - 49));

        // The camera starts 2 m up and 4 m back from the player at the origin, on the side away
        // from the enemies.
        ThirdPersonCamera camera = World("Camera", new Vector3(0, 2, -4)).AddComponent<ThirdPersonCamera>();
        GameObject player = World("Player", Vector3.zero);
        player.AddComponent<CapsuleCollider>();
        CharacterMotor motor = player.AddComponent<CharacterMotor>();
        motor.isPlayer = true;
        CharacterHealth health = player.AddComponent<CharacterHealth>();
        player.AddComponent<PlayerDead>();
        ThirdPersonController controller = player.AddComponent<ThirdPersonController>();
        // _tpc must be set before the PlayerGun calls, which copy controller._tpc into each gun.
        controller._tpc = camera;
        controller._Scope = Rect("Scope", canvas, -2000);
        controller._pad1 = controls[6].gameObject.AddComponent<TCKTouchpad>();
        // Pad2 is a separate touchpad 200 units right of the play input's origin, and it is not in
        // controls.
        controller._pad2 = Add<TCKTouchpad>("Pad2", play, 200, 0);
        controller.mListButton1 = WeaponButton(controls[7], "1", "Rifle");
        controller.mListButton2 = WeaponButton(controls[8], "2", primary);
        // The rifle is always the secondary gun, type 0, and the stage's gun is primary. Both are
        // made after the motor exists, because PlayerGun reads the motor off the controller.
        motor.SecondaryGun = PlayerGun("Rifle", 0, controller);
        motor.PrimaryGun = PlayerGun(primary, primaryType, controller);

        Open_Setting setting = Settings(canvas, audio);
        setting.mTransPlayInput = play;
        setting.mTransPlayInputSetButton = setButton;
        // The cast gives a statically bound gameObject, and it throws if manager is not a
        // Component.
        setting.mModeManager = ((Component)manager).gameObject;

        // Staging and CountTime start empty, at the canvas centre and 200 units above it. The four
        // result values below line up with captions 49 to 52.
        manager.mTextStaging = Label("Staging", canvas, 0, 0);
        manager.mTextCountTime = Label("CountTime", canvas, 0, 200);
        manager.mUIResult = result;
        manager.mUITextEnemyNum = Label("ResultEnemyNum", result, 100, 100);
        manager.mUITextShotNum = Label("ResultShotNum", result, 100, 50);
        manager.mUITextShotHit = Label("ResultShotHit", result, 100, 0);
        manager.mUITextHitPercent = Label("ResultHitPercent", result, 100, -50);
        manager.mUISetting = setting;
        manager.mListPlayInput = controls;
        manager.mPlayerHealth = health;
        manager.mTPC = camera;
        manager.mAudioManager = audio;
        Lang();
    }

    /// <summary>
    /// The gun is placed at (0.3, 1.4, 0) in world space and then parented, which keeps its world
    /// position. That gives the right offset only because the player still stands unrotated at the
    /// origin when this runs.
    /// </summary>
    static Gun PlayerGun(string name, int type, ThirdPersonController controller)
    {
        Gun gun = World(name, new Vector3(0.3f, 1.4f, 0)).AddComponent<Gun>();
        gun.transform.parent = controller.transform;
        gun.Name = name;
        gun._GunType = type;
        gun._tpc = controller._tpc;
        gun.mPlayer = controller.GetComponent<CharacterMotor>();
        gun.mTPC = controller;
        gun._gunEff = gun.gameObject.AddComponent<GunEffects>();
        gun.gameObject.AddComponent<LineRenderer>().material = new Material { name = "Laser" };
        // Type 0 (the rifle) gets a 30-round clip and every other type gets 6; the clip starts
        // full.
        gun.ClipSize = gun.Clip = type == 0 ? 30 : 6;
        return gun;
    }

    /// <summary>
    /// The gun is placed 1.4 m above the enemy before it is parented, so it keeps that offset.
    /// </summary>
    static GameObject Enemy(string name, Vector3 position)
    {
        GameObject enemy = World(name, position);
        enemy.AddComponent<CapsuleCollider>();
        CharacterMotor motor = enemy.AddComponent<CharacterMotor>();
        enemy.AddComponent<CharacterHealth>();
        enemy.AddComponent<AIController>();
        Gun gun = World(name + "Gun", position + new Vector3(0, 1.4f, 0)).AddComponent<Gun>();
        gun.transform.parent = enemy.transform;
        // Enemy guns fire at Rate 3 with a full 20-round clip.
        gun.Rate = 3;
        gun.mPlayer = motor;
        gun.ClipSize = gun.Clip = 20;
        // The gun goes in the secondary slot, and CurrentWeapon selects that slot, so the enemy
        // starts out holding it.
        motor.SecondaryGun = gun;
        motor.CurrentWeapon = (int)Weapon.SecondaryWeapon;
        return enemy;
    }

    // ThirdPersonController's weapon button: the button, its icon and two texts.
    static List<RectTransform> WeaponButton(RectTransform button, string number, string gun)
    {
        return new List<RectTransform> {
            button,
            Add<Image>("Weapon" + number + "Icon", button).rectTransform,
            Label("Weapon" + number + "Number", button, -20, 0, number).rectTransform,
            Label("Weapon" + number + "Name", button, 20, 0, gun).rectTransform };
    }

    /// <summary>
    /// Each clip is an empty AudioClip that carries only a name. BGM and SE are separate
    /// AudioSources at the origin.
    /// </summary>
    static Manager_Audio Audio(string bgm)
    {
        Manager_Audio audio = new GameObject("Audio").AddComponent<Manager_Audio>();
        audio.mBGM = World("BGM", Vector3.zero).AddComponent<AudioSource>();
        audio.mBGM.clip = new AudioClip { name = bgm };
        audio.mSE = World("SE", Vector3.zero).AddComponent<AudioSource>();
        audio.mClipCountDown = new AudioClip { name = "CountDown" };
        audio.mClipPi = new AudioClip { name = "Pi" };
        audio.mClipOK = new AudioClip { name = "OK" };
        return audio;
    }

    // The settings menu with its three panels: sliders and language, touch layout, recoil.
    static Open_Setting Settings(RectTransform canvas, Manager_Audio audio)
    {
        Open_Setting setting = Add<Open_Setting>("Setting", canvas);
        setting.mAudioManager = audio;
        RectTransform menu = setting.mTransSetMenu = Rect("SetMenu", canvas, -2000);
        // The tab order fixes the indices used below: texts 23, 24 and 25 go on Tab_Setting,
        // Tab_UI and Tab_Recoil.
        setting.mListButton = new List<RectTransform> { Rect("Tab_Setting", menu, -260, 137), Rect("Tab_UI", menu, -280, 62), Rect("Tab_Recoil", menu, -280, -13) };
        for (int i = 0; i < 3; i++) L(23 + i, setting.mListButton[i], 0, 0);

        RectTransform panel = setting.mTransSetting = Rect("SettingPanel", menu);
        L(26, panel, -100, 180);
        // LangJP and LangEN must keep these names, because Lang finds them by name.
        L(27, Add<Image>("LangJP", panel, 0, 180).transform, 0, 0);
        L(28, Add<Image>("LangEN", panel, 100, 180).transform, 0, 0);
        Slider[] sliders = new Slider[4];
        string[] names = { "AimSpeed", "MotionSpeed", "BGMVolume", "SEVolume" };
        // The rows lie at y 120, 70, 20 and -30, with text 29 + i as the caption at x -100 and the
        // slider at x 100. For example, i = 2 puts text 31 and BGMVolume at y 20.
        for (int i = 0; i < 4; i++)
        {
            L(29 + i, panel, -100, 120 - 50 * i);
            sliders[i] = Add<Slider>(names[i], panel, 100, 120 - 50 * i);
        }
        setting.mSliderAimSpeed = sliders[0];
        setting.mSliderMotionSpeed = sliders[1];
        setting.mSliderAudioVol_BGM = sliders[2];
        setting.mSliderAudioVol_SE = sliders[3];
        // Each listener drops the new value and calls the matching Open_Setting handler, which
        // takes no argument.
        sliders[0].onValueChanged = v => setting.Slider_AimSpeed();
        sliders[1].onValueChanged = v => setting.Slider_MotionSpeed();
        sliders[2].onValueChanged = v => setting.Slider_Audio_BGM();
        sliders[3].onValueChanged = v => setting.Slider_Audio_SE();

        RectTransform layout = setting.mTransSetUI = Rect("SetUI", canvas, -2000);
        UI_SettingManager manager = setting.mTransSetUIManager = layout.gameObject.AddComponent<UI_SettingManager>();
        manager.mAudioManager = audio;
        manager.mListSet = new List<Text>();
        // Texts 33 to 36 are the four mListSet entries along y 210, at x -300, -150, 0 and 150.
        // Texts 37 to 39 sit along y -210, at x 150, 250 and 350.
        for (int i = 0; i < 4; i++) manager.mListSet.Add(L(33 + i, layout, -300 + 150 * i, 210));
        for (int i = 0; i < 3; i++) L(37 + i, layout, 150 + 100 * i, -210);
        manager.mListUI = new List<UI_Status>();
        // Nine UI_Status controls are made, each linked back to the manager and given a white,
        // half-transparent Image. All of them start at the layout's origin.
        for (int i = 0; i < 9; i++)
        {
            UI_Status control = Add<UI_Status>("Custom_" + i, layout);
            control.mManager = manager;
            control.mImg = control.gameObject.AddComponent<Image>();
            control.mImg.color = new Color(1, 1, 1, 0.5882353f);
            manager.mListUI.Add(control);
        }

        RectTransform recoil = setting.mTransSetRecoil = Rect("SetRecoil", canvas, -2000);
        UI_RecoileManager recoilManager = setting.mRecoileManager = recoil.gameObject.AddComponent<UI_RecoileManager>();
        // Texts 44 and 45 are the two set entries, and 46 and 47 sit below them. Texts 40 to 43
        // form a row at y 220 from x -200 in 60-unit steps, and 48 sits at (250, 0).
        recoilManager.mListSet = new List<Text> { L(44, recoil, 200, 200), L(45, recoil, 300, 200) };
        L(46, recoil, 200, 150);
        L(47, recoil, 300, 150);
        for (int i = 0; i < 4; i++) L(40 + i, recoil, -200 + 60 * i, 220);
        L(48, recoil, 250, 0);
        Setting_Gun list = recoilManager.mSetList = Add<Setting_Gun>("RecoilList", recoil);
        list.mList_d_Top = new List<InputField>();
        list.mList_h_Top = new List<InputField>();
        list.mList_h_Left = new List<InputField>();
        list.mList_h_Right = new List<InputField>();
        // There is one row per entry of GameStatuas' 30-entry recoil tables. Row parents step 14
        // units down from y 200 to -206, and each holds four fields, at x 0, 60, 120 and 180.
        for (int row = 0; row < 30; row++)
        {
            RectTransform parent = Rect(row.ToString(), list.transform, -260, 200 - 14 * row);
            list.mList_d_Top.Add(Field("d_Top", row, parent, 0, s => s.Input_d_Top()));
            list.mList_h_Top.Add(Field("h_Top", row, parent, 60, s => s.Input_h_Top()));
            list.mList_h_Left.Add(Field("h_Left", row, parent, 120, s => s.Input_h_Left()));
            list.mList_h_Right.Add(Field("h_Right", row, parent, 180, s => s.Input_h_Right()));
        }
        return setting;
    }

    // One recoil cell: an InputField whose end of editing calls its Setting_Gun_input handler.
    static InputField Field(string kind, int row, RectTransform parent, float x, System.Action<Setting_Gun_input> handler)
    {
        // The field's text component also serves as the Setting_Gun_input's text. onEndEdit
        // ignores its string and passes that input to handler, so ending an edit in h_Top_5 calls
        // Input_h_Top on that cell's Setting_Gun_input.
        InputField field = Add<InputField>(kind + "_" + row, parent, x, 0);
        field.textComponent = field.gameObject.AddComponent<Text>();
        Setting_Gun_input input = field.gameObject.AddComponent<Setting_Gun_input>();
        input.text = field.textComponent;
        field.onEndEdit = s => handler(input);
        return field;
    }

    // UI_Lang with the texts placed so far; as in a scene file, they start out in Japanese.
    static void Lang()
    {
        // UI_Lang gets a copy of the table in slot order, plus the language images in JP, EN
        // order. gLangFlag is forced to 0 only around SetLangTextList and then restored, so the
        // saved language choice survives.
        UI_Lang ui = new GameObject("Lang").AddComponent<UI_Lang>();
        ui.mListText = new List<Text>(lang);
        ui.mListImgSw = new List<Image> { GameObject.Find("LangJP").GetComponent<Image>(), GameObject.Find("LangEN").GetComponent<Image>() };
        int flag = GameStatuas.gLangFlag;
        GameStatuas.gLangFlag = 0;
        ui.SetLangTextList();
        GameStatuas.gLangFlag = flag;
    }

    // Option images in a row; each may hold one of UI_Lang's texts (index -1 for none).
    static List<Image> Options(Transform parent, float y, params object[] images)
    {
        List<Image> list = new List<Image>();
        // images alternates a name and a text index, so i steps by 2, and x = -100 + 50 × i gives
        // -100, 0 and 100 for three options. Each name must be a string and each index an int, or
        // the casts throw; an odd count reads past the end.
        for (int i = 0; i < images.Length; i += 2)
        {
            Image image = Add<Image>((string)images[i], parent, -100 + 50 * i, y);
            if ((int)images[i + 1] >= 0) L((int)images[i + 1], image.transform, 0, 0);
            list.Add(image);
        }
        return list;
    }

    static List<Sprite> Sprites(string name)
    {
        List<Sprite> list = new List<Sprite>();
        // This makes four frames named name_0 to name_3, for example Rush_0 to Rush_3.
        for (int i = 0; i < 4; i++) list.Add(new Sprite { name = name + "_" + i });
        return list;
    }

    static Text L(int index, Transform parent, float x, float y)
    {
        // A later call with the same index replaces the entry, and an index of 53 or more throws.
        return lang[index] = Label("Lang_" + index, parent, x, y);
    }

    static Text Label(string name, Transform parent, float x, float y, string text = "")
    {
        Text label = Add<Text>(name, parent, x, y);
        label.text = text;
        return label;
    }

    static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
    {
        return Rect(name, parent, x, y).gameObject.AddComponent<T>();
    }

    static RectTransform Rect(string name, Transform parent, float x = 0, float y = 0)
    {
        // Creating the object with typeof(RectTransform) makes its transform a RectTransform, so
        // the cast holds. The parent is set before localPosition, so x and y are in the parent's
        // space; a null parent gives a root object.
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return (RectTransform)go.transform;
    }

    static GameObject World(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go;
    }
}
