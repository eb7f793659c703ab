/*
 * Drives the main menu scene through the shared Game helpers the way a player would. Each test
 * seeds saved values into Start, calls the panel, menu and level-selection methods, and advances
 * frames with Tick. It then reads labels, sprites, panel visibility, PlayerPrefs and logged SDK
 * calls. Every test begins with its own Start and asserts only what it set up itself. Timed
 * changes are checked with one Tick that should fall short of them and one that should pass them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The main menu, as the player drives it.</summary>
public class MenuTests
{
    [Fact]
    public void MenuStartFillsLevelsLabelsGunsSettingsPagesAndQuests()
    {
        // Seeds 500 cash, 40 medals and 3 lifetime kills. The cash and medal labels echo the first
        // two as plain numbers, and the quest total reads "01" from this seed.
        Start(("TotalDoller", 500), ("TotalMedal", 40), ("Total Enemies Kills In All Missions", 3));
        Assert.Equal("Harbour", Text("Canvas/LevelSelection/Level1/LevelName"));
        Assert.Equal("Stop the suicide bomber", Text("Canvas/LevelSelection/Level2/TargetTask"));
        // On this save only level 1 is open: its lock is hidden and level 2's lock is shown. Level
        // 1 has no stars yet, and its load slider stays hidden until a level is chosen.
        Assert.False(Go("Canvas/LevelSelection/Level1/Lock").activeSelf);
        Assert.True(Go("Canvas/LevelSelection/Level2/Lock").activeSelf);
        Assert.Equal("star0", Sprite("Canvas/LevelSelection/Level1/Stars"));
        Assert.False(Go("Canvas/LevelSelection/Level1/Slider").activeSelf);
        Assert.Equal("500", Text("Canvas/MainMenu/TxtCash"));
        Assert.Equal("40", Text("Canvas/MainMenu/TxtMedal"));
        // After Start, gun 0 is both owned and primary. The -1 fallback tells a missing key apart
        // from a stored 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Primary", -1));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed0"));
        Assert.True(Shown("Canvas/MainMenu"));
        Assert.True(Called("call 904"));
        // Sound starts on when nothing is saved, and the choice is written back as 1 under
        // "sound".
        Assert.True(PlayerPref.IsSoundOn);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("1", Text("Canvas/LevelSelection/LevelPages/LevelNo1"));
        Assert.True(Go("Canvas/LevelSelection/LevelPages/LevelLock2").activeSelf);
        Assert.Equal("carprice0", Sprite("Canvas/LevelSelection/Garage/CarPrice"));
        Assert.False(Go("Canvas/LevelSelection/Garage/CarLock").activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("Temp_percentage =0"));
        Assert.Equal(50, PlayerPrefs.GetInt("Temp_percentage =10"));
        Assert.Equal("01", Text("Canvas/MainMenu/TextTotalQuest"));
    }

    [Fact]
    public void MenuNavigationMovesPanelsAndEscapeClosesTheOpenOne()
    {
        Start();
        // The ChangwanGift answer is set before navigating, so the gift panel that
        // MenuToLevelSelection opens can be checked.
        PhoneSDK.SetAnswer(ADsID.ChangwanGift, "2");
        Panels.MenuToLevelSelection();
        Assert.True(Shown("Canvas/LevelSelection"));
        Assert.False(Shown("Canvas/MainMenu"));
        Assert.True(Called("call 905"));
        Assert.True(Shown("Canvas/LevelSelection/ChangwanGift"));
        // Escape is released and one short frame is run. Level selection must then give way to the
        // main menu.
        EngineHost.ReleaseKey(KeyCode.Escape);
        Tick(0.02f);
        Assert.True(Shown("Canvas/MainMenu"));
        Assert.False(Shown("Canvas/LevelSelection"));

        Panels.MenuToShop();
        Assert.True(Shown("Canvas/Shop"));
        // Opening the shop sets Sdk.hasOpenShop and closes the banner. Moving on to the store
        // clears the flag again.
        Assert.True(Sdk.hasOpenShop);
        Assert.True(Called("call CloseBanner"));
        Panels.ShopToStore();
        Assert.True(Shown("Canvas/Store"));
        Assert.False(Shown("Canvas/Shop"));
        Assert.False(Sdk.hasOpenShop);
        Panels.StoreToMenu();

        // Quest, Score and Setting must each close on Escape alone. The check after the loop makes
        // sure none of the three stayed open behind the menu.
        foreach (System.Action open in new System.Action[] { Panels.MenuToQuest, Panels.MenuToScore, Panels.MenuToSetting })
        {
            open();
            EngineHost.ReleaseKey(KeyCode.Escape);
            Tick(0.02f);
            Assert.True(Shown("Canvas/MainMenu"));
        }
        Assert.False(Shown("Canvas/Quest") || Shown("Canvas/Score") || Shown("Canvas/Setting"));
    }

    [Fact]
    public void SettingsApplyAtOnceAreSavedAndApplyAgainAtTheNextStart()
    {
        Start();
        // Setting isOn and value runs their listeners at once, which is why the asserts follow
        // with no Tick in between.
        Get<Toggle>("Canvas/Setting/Sound").isOn = false;
        Get<Toggle>("Canvas/Setting/Music").isOn = false;
        Get<Toggle>("Canvas/Setting/Quality").isOn = false;
        Get<Toggle>("Canvas/Setting/AutoShoot").isOn = false;
        Get<Slider>("Canvas/Setting/Sensitivity").value = 1.5f;
        Assert.Equal(0, Get<AudioSource>("Sounds/Click").volume);
        Assert.False(Get<AudioSource>("Sounds/BackgroundMusic").isPlaying);
        // Turning the Quality toggle off gives quality level 4, and the same level comes back
        // after the scene reloads.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.True(Get<Image>("Canvas/Setting/Sound/Background").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("autoshoot"));
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("sensivity"));

        // Reloading scene 0 and running 0.1 s restarts the menu. The checks below therefore see
        // the settings as read back from PlayerPrefs.
        EngineHost.LoadSceneNow(0);
        Tick(0.1f);
        Assert.False(Get<Toggle>("Canvas/Setting/Sound").isOn);
        Assert.False(PlayerPref.IsMusicOn);
        Assert.False(PlayerPref.AutoFire);
        Assert.Equal(1.5f, Get<Slider>("Canvas/Setting/Sensitivity").value);
        Assert.Equal(4, QualitySettings.GetQualityLevel());

        // Turning sound back on restores the click to full volume and the fire sound to 0.1. Each
        // source keeps its own level, not one shared value.
        Get<Toggle>("Canvas/Setting/Sound").isOn = true;
        Assert.Equal(1, Get<AudioSource>("Sounds/Click").volume);
        Assert.Equal(0.1f, Get<AudioSource>("Sounds/Fire").volume);
    }

    [Fact]
    public void LevelPagesShowNumbersAndLocksAndCarsShowStatsAndCanBeBought()
    {
        Start(("Total_unlock_levels", 8), ("total_coin", 600));
        LevelSelection pages = Get<LevelSelection>("Canvas");
        // With 8 levels unlocked, the next page starts at level 7. LevelLock2 (level 8) is open
        // and LevelLock3 (level 9) is locked. Going back returns to the page starting at 1.
        pages.Btn_Next_level();
        Assert.Equal("7", Text("Canvas/LevelSelection/LevelPages/LevelNo1"));
        Assert.False(Go("Canvas/LevelSelection/LevelPages/LevelLock2").activeSelf);
        Assert.True(Go("Canvas/LevelSelection/LevelPages/LevelLock3").activeSelf);
        Assert.Equal(0.1f, Get<Slider>("Canvas/LevelSelection/LevelPages/PageSlider").value);
        pages.Btn_Back_level();
        Assert.Equal("1", Text("Canvas/LevelSelection/LevelPages/LevelNo1"));

        // Stepping to car 1 shows its stats (power 35) and its price sprite. The button shows
        // "buy" because the car is not owned yet.
        pages.Btn_car_next();
        Assert.Equal(35, Get<Slider>("Canvas/LevelSelection/Garage/Power").value);
        Assert.Equal("carprice1", Sprite("Canvas/LevelSelection/Garage/CarPrice"));
        Assert.Equal("buy", Sprite("Canvas/LevelSelection/Garage/BtnBuyCar"));
        // 600 coins minus car 1's price leaves 100, so that car costs 500. The purchase also sets
        // is_car_buyed1 and swaps the price sprite for "owned".
        pages.Btn_buy();
        Assert.Equal(100, PlayerPrefs.GetInt("total_coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("is_car_buyed1"));
        Assert.Equal("owned", Sprite("Canvas/LevelSelection/Garage/CarPrice"));
        // Two steps back from car 1 land on a car whose speed slider reads 95.
        pages.Btn_car_back();
        pages.Btn_car_back();
        Assert.Equal(95, Get<Slider>("Canvas/LevelSelection/Garage/Speed").value);

        // soundonoff is called after the garage toggle is switched off, and the listener volume
        // then reads 0.
        Get<Toggle>("Canvas/LevelSelection/Garage/SoundToggle").isOn = false;
        pages.soundonoff();
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void PlayingAMissionShowsTheLoadProgressAndLoadsItsScene()
    {
        Start();
        // NewPlayFunc shows the loading overlay, which gives way to level selection within 0.6 s.
        Menu.NewPlayFunc();
        Assert.True(Shown("Canvas/Loading"));
        Tick(0.6f);
        Assert.False(Shown("Canvas/Loading"));
        Assert.True(Shown("Canvas/LevelSelection"));

        // Within 0.52 s, NewAddLoading(2) sets up mission 2 (number, name "Market", four enemies,
        // came from the menu) and shows level 2's slider. The slider fills over the next frame,
        // and scene 2 is active 0.1 s later with the HUD counting 0 of 4 kills.
        Get<Loading>("MM_Manager").NewAddLoading(2);
        Tick(0.52f);
        Assert.True(Shown("Canvas/LevelSelection/Level2/Slider"));
        Assert.Equal(2, PlayerPref.MissionNo);
        Assert.Equal("Market", PlayerPref.MissionName);
        Assert.Equal(4, PlayerPref.TotalEnemy);
        Assert.True(PlayerPref.IsComeFromMenu);
        Tick(0.02f);
        Assert.True(Get<Slider>("Canvas/LevelSelection/Level2/Slider").value > 0);
        Tick(0.1f);
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("0/4", Text("HUD/Menu/TxtKill"));
    }

    [Fact]
    public void PlayWithoutALoadingOverlayStillOpensLevelSelection()
    {
        Start();
        // With _loading cleared, NewPlayFunc must still reach level selection, so a missing
        // overlay has to be handled.
        Menu._loading = null;
        Menu.NewPlayFunc();
        Tick(0.6f);
        Assert.True(Shown("Canvas/LevelSelection"));
    }

    [Fact]
    public void OpenLevelShowsThatLevelsSlider()
    {
        Start();
        // OpenLevel sets the mission number, keeps that level's slider in PlayerPref.Menu_Loading
        // as the progress bar, and shows it.
        Menu.OpenLevel(3);
        Assert.Equal(3, PlayerPref.MissionNo);
        Assert.Same(Get<Slider>("Canvas/LevelSelection/Level3/Slider"), PlayerPref.Menu_Loading);
        Assert.True(Go("Canvas/LevelSelection/Level3/Slider").activeSelf);
    }
}
