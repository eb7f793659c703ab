/*
 * Defines the mission layouts and builds a mission scene from one of them. Layouts are indexed by
 * mission number minus one, so mission 1 reads layouts[0]. Build creates the player and its
 * cameras, then the GP_manager with its HUD, panels and popups. It then adds the intro and
 * enemies, and the bomb, hostage, bomber and props as each layout flag asks. Info creates a new
 * AllMissionInfo node on every call; MenuScene and Build both call it, so each scene holds its own
 * copy.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using SSAA;
using static SceneKit;

/// <summary>
/// Build indexes 1 to 5, the missions, and the mission data that every scene holds.
/// </summary>
public static class Missions
{
    /// <summary>
    /// Used to register scenes 1 to Count and to size the menu rows and the mission arrays; layouts
    /// and every per-mission array in Info have five entries.
    /// </summary>
    public const int Count = 5;

    /// <summary>One mission's layout: enemies per target area, and which extra parts it has.</summary>
    class Layout
    {
        /// <summary>
        /// Each entry is the enemy count of one target area; the array length is the number of
        /// areas.
        /// </summary>
        public int[] areas;
        /// <summary>
        /// Zero means no time bomb. A positive value builds the bomb and turns on the extra-item
        /// fields of the mission info.
        /// </summary>
        public int bombMinutes;
        public bool hostage;
        public bool bomber;
        public bool props;
    }

    /// <summary>
    /// Mission 4, for example, has three areas of 2, 2 and 1 enemies plus a hostage.
    /// </summary>
    static readonly Layout[] layouts =
    {
        new Layout { areas = new[] { 2, 2 }, hostage = true, props = true },
        new Layout { areas = new[] { 2, 1 }, bomber = true },
        new Layout { areas = new[] { 2, 1 }, bombMinutes = 2 },
        new Layout { areas = new[] { 2, 2, 1 }, hostage = true },
        new Layout { areas = new[] { 1, 2 }, bombMinutes = 1, bomber = true },
    };

    /// <summary>The kills a mission needs: its area enemies and its bomber.</summary>
    public static int Enemies(int mission) => layouts[mission - 1].areas.Sum() + (layouts[mission - 1].bomber ? 1 : 0);

    /// <summary>
    /// Every call adds a new AllMissionInfo node to the current scene.
    /// </summary>
    public static AllMissionInfo Info()
    {
        AllMissionInfo info = Node("AllMissionInfo").AddComponent<AllMissionInfo>();
        info.MissionName = new[] { "Harbour", "Market", "Embassy", "Bridge", "Airfield" };
        info.MissionTask = new[]
        {
            "Kill the guards and free the hostage",
            "Stop the suicide bomber",
            "Defuse the time bomb",
            "Clear the bridge and free the hostage",
            "Defuse the bomb before the bomber strikes",
        };
        info.MissionDate = new[] { "03 May", "11 June", "27 July", "02 Sept", "19 Nov" };
        info.MissionLocation = new[] { "Port Said", "Old Town", "Capital", "River Pass", "North Base" };
        // With the layouts above this yields {4, 4, 3, 5, 4}. Mission 5 is 1 + 2 enemies plus 1
        // bomber.
        info.TotalKillInMission = Enumerable.Range(1, Count).Select(Enemies).ToArray();
        return info;
    }

    public static void Build(int mission)
    {
        // mission is counted from 1, so it is shifted by one to index layouts.
        Layout layout = layouts[mission - 1];
        AllMissionInfo info = Info();

        GameObject player = Node("FPS Player");
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        fps.WeaponEffectsComponent = player.AddComponent<WeaponEffects>();
        GameObject camera = Node("FPS Camera", player);
        // Camera.main finds a camera by the MainCamera tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraControl>().playerObj = player;
        // The colour correction component is present but starts disabled.
        camera.AddComponent<ColorCorrectionCurves>().enabled = false;
        GameObject weaponCamera = Node("Weapon Camera", camera);
        Camera weaponCam = weaponCamera.AddComponent<Camera>();
        // The weapon camera's field of view is 90, which the show command prints as fov=90.
        weaponCam.fieldOfView = 90;
        GameObject gun = Node("Sniper", weaponCamera);
        gun.AddComponent<WeaponBehavior>();
        Node("Scope", gun);

        GameObject gpGo = Node("GP_Manager");
        GP_manager gp = gpGo.AddComponent<GP_manager>();
        GP_animation gpAnim = gpGo.AddComponent<GP_animation>();
        ExtraItemADs extra = gpGo.AddComponent<ExtraItemADs>();
        gpGo.AddComponent<UnityAdsExample>();
        gpGo.AddComponent<TimeManager>();
        gp.is_apply_change = true;
        gp.info = info;
        gp.hints = new[] { "Aim for the head.", "Reload behind cover.", "Use armour when the fire is heavy." };
        // bombMinutes 2 gives IsExtraItemPick true, a time of 2 and 1 pick; 0 gives false, 0 and
        // 0.
        gp.GPMissionInfo = new GP_manager.GP_MissionInfo
        {
            IsExtraItemPick = layout.bombMinutes > 0,
            TotalExtraItemTime = layout.bombMinutes,
            TotalExtraItemPick = layout.bombMinutes > 0 ? 1 : 0,
        };

        GameObject hud = UI("HUD");
        hud.AddComponent<Canvas>();
        GameObject menu = UI("Menu", hud);
        GameObject powerbar = UI("powerbar", menu);
        Image("bar_simple", powerbar);
        Image("bar_glow", powerbar, false);
        gp.GPMain = new GP_manager.GP_MainC
        {
            Menu = menu,
            TxtCash = Text("TxtCash", menu),
            TxtMedal = Text("TxtMedal", menu),
            TxtHealth = Text("TxtHealth", menu),
            TxtBulletLeft = Text("TxtBulletLeft", menu),
            TxtTime = Text("TxtTime", menu),
            TxtKill = Text("TxtKill", menu),
            TxtAmmo = Text("TxtAmmo", menu),
            TxtGarnade = Text("TxtGarnade", menu),
            TxtArmor = Text("TxtArmor", menu),
            ImgArmor = Image("ImgArmor", menu),
            PowerBar = powerbar.AddComponent<Image>(),
            powerbar = powerbar,
            crossHair1 = Image("crossHair1", menu).gameObject,
            crossCentre = Image("crossCentre", menu).gameObject,
            Pause = UI("PauseButton", menu),
            Minimap = UI("Minimap", hud),
            FPSMenu = UI("FPSMenu", hud),
            GlowArmor = UI("GlowArmor", menu, false),
            ArmorAds = UI("ArmorAds", menu, false),
            healthanimation = UI("healthanimation", menu, false),
        };
        // _myMenuObj and GPMain.Menu refer to the same menu object.
        gp._myMenuObj = menu;
        GameObject controls = UI("Controls", menu);
        gp.GPZoom = new GP_manager.Zoom
        {
            Zoomimage = UI("Zoomimage", hud, false),
            MainMenu = UI("MainMenuButton", controls),
            Jump = UI("Jump", controls),
            garnade = UI("Garnade", controls),
            Gun = UI("Gun", controls),
            MoveInput = UI("MoveInput", controls),
            ZoomSlider = Slider("ZoomSlider", menu, 5, 60),
            WeaponCamera = weaponCam,
        };

        GameObject pause = UI("Pause", hud, false);
        gp._myPauseObj = pause;
        // The pause panel gets BOTTOM and BOTTOM_withoutnet children under its Panel.
        Hidden(UI("Panel", pause), "BOTTOM", "BOTTOM_withoutnet");
        gp.GPGamePause = new GP_manager.GP_GamePause { Pause = pause, hint = Text("Hint", pause), music = Audio("Music", gpGo) };
        GameObject completed = UI("GameCompleted", hud, false);
        gp.GPGameCompleted = new GP_manager.GP_GameComplete
        {
            Gamecompleted = completed,
            TxtCash = Text("TxtCash", completed),
            TxtQuest = Text("TxtQuest", completed),
            Hint = Text("Hint", completed),
        };
        GameObject over = UI("GameOver", hud, false);
        gp.GPGameOver = new GP_manager.GP_GameOver { GameOver = over, Cash = Text("Cash", over), Quest = Text("Quest", over), Hint = Text("Hint", over) };
        gp.panel_doubleReward = UI("DoubleReward", hud, false);
        gp.panel_Relive = UI("Relive", hud, false);
        gp.panel_AddBlood = UI("AddBlood", hud, false);
        gp.panel_Changwan = UI("Changwan", hud, false);

        GameObject popups = UI("Popups", hud);
        extra.EnjoyingWindow = UI("EnjoyingWindow", popups, false);
        // The rate-us window is the same object as the enjoying window.
        extra.RateusWindow = extra.EnjoyingWindow;
        extra.SuiciderNearby = UI("SuiciderNearby", popups, false);
        extra.FreeGrenade = UI("FreeGrenade", popups, false);
        extra.MagazineFull = UI("MagazineFull", popups, false);
        extra.ArmorPick = UI("ArmorPick", popups, false);
        extra.HeadShot = UI("HeadShot", popups, false);
        extra.HealthFull = UI("HealthFull", popups, false);
        gpAnim.TargetTask = UI("TargetTask", hud, false);
        // Each task panel's text is its child named Text.
        gpAnim.TxtTargetTask = Text("Text", gpAnim.TargetTask);
        gpAnim.ExtraTask = UI("ExtraTask", hud, false);
        gpAnim.TxtExtraTask = Text("Text", gpAnim.ExtraTask);

        // The intro and the enemies are always built; the other parts follow the layout flags.
        BuildIntro(gpGo, hud, info);
        BuildEnemies(gpGo, layout);
        if (layout.bombMinutes > 0) BuildBomb();
        if (layout.hostage) BuildHostage(player);
        if (layout.bomber) BuildBomber(player);
        if (layout.props) BuildProps();
    }

    static void BuildIntro(GameObject gpGo, GameObject hud, AllMissionInfo info)
    {
        StartLevel_info start = gpGo.AddComponent<StartLevel_info>();
        // The flying camera is an inactive root; it reaches the typewriters as well as
        // StartLevel_info.
        start.FlyingCamera = Node("FlyingCamera", null, false);

        GameObject first = UI("LevelOneInfo", hud, false);
        Info intro = first.AddComponent<Info>();
        intro.m_Canvas = hud.GetComponent<Canvas>();
        intro.title = UI("Title", first, false).AddComponent<GAui>();
        intro.skip = UI("Skip", first, false).AddComponent<GAui>();
        intro.music = Audio("IntroMusic", first);
        intro.Missioninfosimple = UI("Missioninfosimple", hud, false);
        start.Level_One_info = first;

        GameObject other = UI("OtherLevelInfo", hud, false);
        start.other_level_info = other;
        Typewriter next = null;
        // Writers are built in the order Location, Date, Name, Initialize, and each links to the
        // one built before it. The chain therefore runs Initialize, Name, Date, Location, and only
        // Initialize has doStart set.
        foreach (string line in new[] { "Location", "Date", "Name", "Initialize" })
        {
            Typewriter writer = Text(line, other).gameObject.AddComponent<Typewriter>();
            writer.MissionDetailsTextField = writer.GetComponent<Text>();
            writer.ads = writer.gameObject.AddComponent<AudioSource>();
            writer.info = other;
            writer.ObAllmissoninfo = info;
            writer.nextTypewriter = next;
            writer.IsName = line == "Name";
            writer.IsDate = line == "Date";
            writer.IsLocation = line == "Location";
            writer.IsInitialize = line == "Initialize";
            writer.doStart = line == "Initialize";
            // Only the first writer built, Location, has no predecessor, so it alone gets the
            // flying camera.
            writer.FlyingCamera = next == null ? start.FlyingCamera : null;
            next = writer;
        }
    }

    static void BuildEnemies(GameObject gpGo, Layout layout)
    {
        Target target = gpGo.AddComponent<Target>();
        GameObject enemies = Node("Enemies");
        // One GP_TargetArea per layout entry, holding that many enemies.
        target.GPTargetArea = layout.areas.Select((count, area) => new Target.GP_TargetArea
        {
            Enemyies = Enumerable.Range(1, count).Select(i =>
            {
                GameObject enemy = Node("Enemy" + (area + 1) + "_" + i, enemies);
                // Enemies are named Enemy{area}_{i} and placed at x = 5i, z = 30 + 10 × area
                // index. The second enemy of the second area is Enemy2_2 at (10, 0, 40).
                enemy.transform.position = new Vector3(5 * i, 0, 30 + 10 * area);
                enemy.AddComponent<CharacterDamage>();
                return enemy;
            }).ToArray(),
        }).ToArray();
    }

    static void BuildBomb()
    {
        GameObject bomb = Node("TimeBomb");
        bomb.tag = "timeBomb";
        bomb.transform.position = new Vector3(0, 0, 10);
        bomb.AddComponent<SphereCollider>();
        // The bomb's own AudioSource starts playing at once and is the same source assigned to
        // aSource.
        bomb.AddComponent<AudioSource>().Play();
        TimeBomb timeBomb = bomb.AddComponent<TimeBomb>();
        // The timer and the bar are TextMesh children of the bomb.
        timeBomb.TxtTimeBump = Node("Timer", bomb).AddComponent<TextMesh>();
        timeBomb.Bar = Node("Bar", bomb).AddComponent<TextMesh>();
        timeBomb.AsBombDifuse = Audio("DefuseSound", bomb);
        timeBomb.aSource = bomb.GetComponent<AudioSource>();
        timeBomb.SparkEffect = Node("Spark", bomb, false);
        timeBomb.TxtDiffuse = Node("DefusedText", bomb, false);
        GameObject icon = Node("MiniMapItem", bomb);
        timeBomb.MMIcon = icon.AddComponent<bl_MiniMapItem>();
        // The minimap icon is a UI object under the bomb's MiniMapItem node.
        timeBomb.MMIcon.icon = UI("BombIcon", icon);

        GameObject crate = Node("Crate");
        crate.transform.position = new Vector3(3, 0, 6);
        // The crate carries only a collider and no script.
        crate.AddComponent<SphereCollider>();
    }

    static void BuildHostage(GameObject player)
    {
        GameObject hostage = Node("Hostage");
        hostage.transform.position = new Vector3(0, 0, 20);
        hostage.AddComponent<NavMeshAgent>();
        // The hostage's Animator starts in the "Scared" state.
        hostage.AddComponent<Animator>().Play("Scared");
        hostage.AddComponent<CharacterDamage>();
        Hostage h = hostage.AddComponent<Hostage>();
        // The hostage target is a separate root placed 10 units along x from the hostage.
        h.Target = Node("HostageTarget").transform;
        h.Target.position = new Vector3(10, 0, 20);
        h.Player = player.transform;
    }

    static void BuildBomber(GameObject player)
    {
        GameObject bomber = Node("Bomber");
        // The bomber stands at z = 60. CharacterDamage sits on the outer object, while Suicide and
        // ExplosiveObject sit on the BomberBody child, with boomMan pointing back to the outer
        // object.
        bomber.transform.position = new Vector3(0, 0, 60);
        bomber.AddComponent<CharacterDamage>();
        GameObject body = Node("BomberBody", bomber);
        body.AddComponent<Animator>();
        Suicide suicide = body.AddComponent<Suicide>();
        suicide.Target = player.transform;
        suicide.boomMan = bomber;
        suicide.exp_obj = body.AddComponent<ExplosiveObject>();
    }

    static void BuildProps()
    {
        GameObject props = Node("Props");
        GameObject soldier = Node("Soldier", props);
        soldier.AddComponent<Animator>();
        // The soldier uses StartAnimaiotn and the flag uses StartAnimaton; these are two different
        // component types with different field names.
        StartAnimaiotn salute = soldier.AddComponent<StartAnimaiotn>();
        salute.anim_name = "Salute";
        salute.Gun = Node("SoldierGun", soldier);
        GameObject flag = Node("Flag", props);
        flag.AddComponent<Animator>();
        flag.AddComponent<StartAnimaton>().AnimationNamme = "Wave";
        Node("Radar", props).AddComponent<RotateGameobject>();
        Image sign = Image("Sign", props);
        // The sign starts half transparent. Its colour tween targets red, affects children such as
        // Label, and is enabled here.
        sign.color = new Color(1, 1, 1, 0.5f);
        Text("Label", sign.gameObject);
        XTweenColor tint = Tween<XTweenColor>(sign.gameObject, 1f);
        tint.to = Color.red;
        tint.includeChildren = true;
        tint.enabled = true;
        Node("Sorter", props).AddComponent<SortedItems>();
    }
}
