/*
 * Runs whole missions through the Game helpers and checks the HUD, saved progress, SDK reports and
 * the timing of GP_manager and its neighbours. Each test seeds PlayerPrefs in Start, enters a
 * mission with Play, then drives it by kills, direct GP_manager calls, SDK callbacks or Ticks.
 * Several tests set the static GP_manager.timer to jump the mission clock. Many check
 * Time.timeScale, because completion, game over and pause leave it at 0, while relive, resume and
 * scene changes bring it back to 1. Timed events are bracketed by one Tick that falls short and
 * one that passes them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The missions: start, HUD, kills, loss, pause, and their pieces.</summary>
public class MissionTests
{
    static Vector3 Position(string path) => Go(path).transform.position;

    [Fact]
    public void MissionStartTopsUpGrenadesFillsTheHudAndReportsTheEntry()
    {
        // A NewGarnadeUplv30 of 3 tops TotalGarnade up to 3, shown with two digits as "03". The
        // seeded cash and the mission's four enemies fill the other labels.
        Start(("NewGarnadeUplv30", 3), ("TotalDoller", 250));
        Play(1);
        Assert.Equal(3, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal("03", Text("HUD/Menu/TxtGarnade"));
        Assert.Equal("0/4", Text("HUD/Menu/TxtKill"));
        Assert.Equal("250", Text("HUD/Menu/TxtCash"));
        Assert.Equal(4, PlayerPrefs.GetInt("Total Enemy In Mission 1"));
        // Entering mission 1 reports two progress events and marks HasInputLevelOneTimes as 1.
        Assert.True(Called("progress Level_1_input1 [] []"));
        Assert.True(Called("progress Level_3_TimeStart [] []"));
        Assert.Equal(1, PlayerPrefs.GetInt("HasInputLevelOneTimes"));
        Assert.True(Shown("HUD/TargetTask"));
        Assert.Equal("Kill the guards and free the hostage", Text("HUD/TargetTask/Text"));
        // Mission 1 shows its target and the flying camera at once, with no intro, and only the
        // first enemy group is active.
        Assert.True(Shown("FlyingCamera"));
        Assert.False(Shown("HUD/LevelOneInfo"));
        Assert.True(Shown("Enemies/Enemy1_1"));
        Assert.False(Shown("Enemies/Enemy2_1"));
    }

    [Fact]
    public void MissionTwoFromTheMenuRunsTheIntroAndItsSkip()
    {
        Start();
        Play(2);
        // Coming from the menu, mission 2 plays its intro with music. The simple info panel
        // appears between 19.5 and 20.1 s, and the intro is gone one second later.
        Assert.True(Shown("HUD/LevelOneInfo/Title"));
        Assert.True(Get<AudioSource>("HUD/LevelOneInfo/IntroMusic").isPlaying);
        Tick(19.5f);
        Assert.False(Shown("HUD/Missioninfosimple"));
        Tick(0.6f);
        Assert.True(Shown("HUD/Missioninfosimple"));
        Tick(1f);
        Assert.Throws<System.ArgumentException>(() => Go("HUD/LevelOneInfo"));

        // NextMission has scene 3 active within 0.2 s. The test then reloads scene 2 with
        // IsComeFromMenu set, so the intro runs again.
        Mission.NextMission();
        Tick(0.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Go("HUD/Missioninfosimple").SetActive(false);
        EngineHost.LoadSceneNow(2);
        PlayerPref.IsComeFromMenu = true;
        Tick(0.1f);
        // After skipinfo, 21 s pass without the simple panel appearing, unlike the full intro
        // above.
        Get<Info>("HUD/LevelOneInfo").skipinfo();
        Tick(21f);
        Assert.False(Shown("HUD/Missioninfosimple"));
    }

    [Fact]
    public void OtherMissionsTypeTheBriefingThenShowTheTarget()
    {
        Start();
        Play(3);
        // Other missions type their briefing. The "Initialize" text comes first and the name stays
        // empty until a second has passed. The target and flying camera follow by 2.2 s, and the
        // briefing panel is removed.
        Assert.StartsWith("初始化", Text("HUD/OtherLevelInfo/Initialize"));
        Assert.Equal("", Text("HUD/OtherLevelInfo/Name"));
        Tick(1f);
        Assert.Equal("任务: Embassy", Text("HUD/OtherLevelInfo/Name"));
        Assert.Equal("日期: 27 July", Text("HUD/OtherLevelInfo/Date"));
        Assert.Equal("位置: Capital", Text("HUD/OtherLevelInfo/Location"));
        Assert.False(Shown("HUD/TargetTask"));
        Tick(1.2f);
        Assert.True(Shown("HUD/TargetTask"));
        Assert.True(Shown("FlyingCamera"));
        Assert.Equal("Defuse the time bomb", Text("HUD/TargetTask/Text"));
        Assert.Throws<System.ArgumentException>(() => Go("HUD/OtherLevelInfo"));
    }

    [Fact]
    public void HudShowsClockHealthAmmoItemsCrosshairAndZoom()
    {
        Start(("TotalArmor", 1), ("TotalGarnade", 2));
        Play(1);
        GP_manager gp = Mission;
        // In mission 1 the clock counts up: 119.6 + 0.1 = 119.7 s, which drops to 119 whole
        // seconds and shows as 1:59.
        GP_manager.timer = 119.6f;
        Tick(0.1f);
        Assert.Equal("1:59", Text("HUD/Menu/TxtTime"));
        // At 39.6 health the simple bar stays. At 30 the glowing bar and the health animation take
        // over, with a fill of 0.3.
        gp.Health(39.6f);
        Assert.True(Shown("HUD/Menu/powerbar/bar_simple"));
        gp.Health(30);
        Assert.True(Shown("HUD/Menu/powerbar/bar_glow"));
        Assert.True(Shown("HUD/Menu/healthanimation"));
        Assert.Equal(0.3f, Get<Image>("HUD/Menu/powerbar/bar_glow").fillAmount, 3);
        // Ammo shows magazine and reserve as 5/50, and Amo(50, 3) puts 3 in the bullets-left
        // label.
        gp.Ammo();
        Assert.Equal("5/50", Text("HUD/Menu/TxtAmmo"));
        gp.Amo(50, 3);
        Assert.Equal("3/50", Text("HUD/Menu/TxtBulletLeft"));
        gp.usegarnade();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGarnade"));

        // With one armor seeded, two uses leave 0, so the count does not drop below zero. The
        // armor glows and its pick-up popup shows.
        gp.usearmor();
        gp.usearmor();
        Assert.Equal(0, PlayerPrefs.GetInt("TotalArmor"));
        Assert.True(Shown("HUD/Menu/GlowArmor"));
        Assert.True(Shown("HUD/Popups/ArmorPick"));
        // The armor fill is near 0.5 after 7.5 s and the armor is off by 15.5 s. After that
        // IsPickArmor is false and the armor ad button shows.
        Tick(7.5f);
        Assert.Equal(0.5f, Get<Image>("HUD/Menu/ImgArmor").fillAmount, 1);
        Tick(8f);
        Assert.False(Shown("HUD/Menu/GlowArmor"));
        Assert.False(PlayerPref.IsPickArmor);
        Assert.True(Shown("HUD/Menu/ArmorAds"));

        gp.CrossHairShow();
        gp.CrossHairColer_red();
        Assert.Equal(Color.red, Get<Image>("HUD/Menu/crossHair1").color);
        gp.CrossHairColer_white();
        Assert.Equal(Color.white, Get<Image>("HUD/Menu/crossHair1").color);
        gp.CrossHairHide();
        Assert.False(Shown("HUD/Menu/crossHair1"));

        // Zoom_in1 sets Fov to 25 and hides the jump control at once. After 0.3 s the scope is on
        // layer 22 and the zoom image shows. From then on the zoom slider sets the main camera's
        // field of view.
        gp.Zoom_in1();
        Assert.Equal(25, PlayerPref.Fov);
        Assert.False(Shown("HUD/Menu/Controls/Jump"));
        Tick(0.3f);
        Assert.Equal(22, Go("FPS Player/FPS Camera/Weapon Camera/Sniper/Scope").layer);
        Assert.True(Shown("HUD/Zoomimage"));
        Get<Slider>("HUD/Menu/ZoomSlider").value = 10;
        Tick(0.1f);
        Assert.Equal(10, Get<Camera>("FPS Player/FPS Camera").fieldOfView);
        // Zoom_out puts the sniper back on layer 8, hides the zoom image and restores fields of
        // view of 90 and 60 degrees.
        gp.Zoom_out();
        Tick(0.1f);
        Assert.Equal(8, Go("FPS Player/FPS Camera/Weapon Camera/Sniper").layer);
        Assert.False(Shown("HUD/Zoomimage"));
        Assert.Equal(90, Get<Camera>("FPS Player/FPS Camera/Weapon Camera").fieldOfView);
        Assert.Equal(60, Get<Camera>("FPS Player/FPS Camera").fieldOfView);
    }

    [Fact]
    public void BombCountdownTurnsRedThenKillsThePlayer()
    {
        Start();
        Play(3);
        // Mission 3 counts down: 109 + 0.1 = 109.1 s used leaves 10.9 s, shown as 0:10 in white.
        // One second later the text has turned red.
        GP_manager.timer = 109f;
        Tick(0.1f);
        Assert.Equal("0:10", Text("HUD/Menu/TxtTime"));
        Assert.Equal(Color.white, Get<Text>("HUD/Menu/TxtTime").color);
        Tick(1f);
        Assert.Equal(Color.red, Get<Text>("HUD/Menu/TxtTime").color);
        Assert.Contains("color=RGBA(1, 0, 0, 1)", Commands.Execute("show HUD/Menu/TxtTime"));
        // A timer of 120 ends the countdown: the player drops to 0 hit points in an explosion at
        // the origin, and game over follows within 1 s. The explosion is logged only once, even
        // though frames keep running.
        GP_manager.timer = 120f;
        Tick(0.1f);
        Assert.Equal(0, Get<FPSPlayer>("FPS Player").hitPoints);
        Assert.True(Logged("Explosion at (0.0, 0.0, 0.0)"));
        Tick(1f);
        Assert.True(Shown("HUD/GameOver"));
        Assert.True(PlayerPref.IsGameOver);
        Assert.Single(Log, line => line == "Explosion at (0.0, 0.0, 0.0)");

        // The 200 cash is what a loss pays with no kills (the loss test below pays 202 after one
        // kill). The relive itself restores the time scale and clears IsGameOver.
        Sdk.ReliveByVideo();
        Tick(1f);
        Assert.Equal(200, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PlayerPref.IsGameOver);
    }

    [Fact]
    public void KillsCountAndTheLastOneWinsTheMission()
    {
        // Starting from 10 cash, the four kills of mission 1 pay +240 and leave 250.
        Start(("TotalDoller", 10));
        Play(1);
        Kill("Enemies/Enemy1_1");
        Assert.Equal("1/4", Text("HUD/Menu/TxtKill"));
        // Each kill is saved both per mission and per weapon, here the Sniper.
        Assert.Equal(1, PlayerPrefs.GetInt("Total Enemies Kill In Mission1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Total Enemies Kills By Weapon Sniper"));
        Kill("Enemies/Enemy1_2");
        // The second enemy group appears once the first two guards are down.
        Assert.True(Shown("Enemies/Enemy2_1"));
        Mission.SaveTotalHeadShoot("HeadShot");
        Assert.Equal(1, PlayerPrefs.GetInt("Total HeadShot"));
        Assert.True(Shown("HUD/Popups/HeadShot"));
        PhoneSDK.SetAnswer(ADsID.DoubleRewardADs, "3");
        Kill("Enemies/Enemy2_1");
        Kill("Enemies/Enemy2_2");
        // The last kill unlocks level 2 at once, while the completed panel waits just over 2 s.
        Assert.Equal(2, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.False(Shown("HUD/GameCompleted"));
        Tick(2.1f);
        Assert.True(Shown("HUD/GameCompleted"));
        Assert.Equal("+240", Text("HUD/GameCompleted/TxtCash"));
        Assert.Equal(250, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Shown("HUD/DoubleReward"));
        Assert.True(Called("progress Level_1_pass1 [] []"));
        Assert.True(Called("progress Level_2_Try1 [] []"));
        Assert.True(PlayerPrefs.GetFloat("Total Time Played") > 2f);
        // Completion freezes time and adds the four kills to the lifetime total. The rating window
        // follows 3 s later.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(4, PlayerPrefs.GetInt("Total Enemies Kills In All Missions"));
        Tick(3f);
        Assert.True(Shown("HUD/Popups/EnjoyingWindow"));
        // Going Home afterwards must not add the played time a second time.
        float played = PlayerPrefs.GetFloat("Total Time Played");
        Mission.Home();
        Assert.Equal(played, PlayerPrefs.GetFloat("Total Time Played"));
    }

    [Fact]
    public void ExtraTaskMissionsWinOnlyOnceTheBombIsDefused()
    {
        Start();
        Play(3);
        // Killing every enemy in mission 3 does not win, and the target stays up. The win panel
        // comes about 2 s after EndDefusingBomb is sent, with the extra-task panel hidden.
        KillAll();
        Tick(2.5f);
        Assert.False(Shown("HUD/GameCompleted"));
        Assert.True(Shown("HUD/TargetTask"));
        Get<TimeBomb>("TimeBomb").SendMessage("EndDefusingBomb");
        Tick(2.1f);
        Assert.True(Shown("HUD/GameCompleted"));
        Assert.False(Shown("HUD/ExtraTask"));
    }

    [Fact]
    public void LossPaysConsolationAndReliveBringsThePlayerBack()
    {
        Start();
        Play(2);
        // The bomber, one unit from the player, blows up within 0.1 s and counts as a kill.
        Go("FPS Player").transform.position = new Vector3(1, 0, 3);
        Go("Bomber").transform.position = new Vector3(1, 0, 4);
        Tick(0.1f);
        Assert.Equal(1, PlayerPref.KillEnemy);
        // With no ReliveRewardADs answer set, the loss pays +202 and shows no relive offer. With
        // "1" set, the same GameOver call offers it.
        Mission.GameOver();
        Assert.True(Shown("HUD/GameOver"));
        Assert.Equal("+202", Text("HUD/GameOver/Cash"));
        Assert.Equal(202, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Get<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>("FPS Player/FPS Camera").enabled);
        Assert.False(Shown("HUD/Relive"));

        PhoneSDK.SetAnswer(ADsID.ReliveRewardADs, "1");
        Mission.GameOver();
        Assert.True(Shown("HUD/Relive"));
        // Relive restores time, moves the player 5 units on in z to (1, 0, 8), removes the bomber
        // and keeps the kill count. It also grants god mode: 50 damage still leaves 100 hit
        // points, and the mode ends within 7 s.
        Sdk.ReliveByVideo();
        Tick(0.2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(1, 0, 8), Position("FPS Player"));
        Assert.Throws<System.ArgumentException>(() => Go("Bomber"));
        Assert.Equal("1/4", Text("HUD/Menu/TxtKill"));
        Assert.True(Sdk.isGodMode);
        Get<FPSPlayer>("FPS Player").ApplyDamage(50, null, false);
        Assert.Equal(100, Get<FPSPlayer>("FPS Player").hitPoints);
        Tick(7f);
        Assert.False(Sdk.isGodMode);
    }

    [Fact]
    public void LosingMissionOneReportsTheFailedTry()
    {
        Start();
        Play(1);
        Mission.GameOver();
        Assert.True(Called("progress Level_2_TryDefault1 [] []"));
        Assert.True(Called("progress Level_3_TimeEnd [] []"));
        // BackLevel reports the same failed try again, which makes two.
        Mission.BackLevel();
        Assert.Equal(2, Count("progress Level_2_TryDefault1 [] []"));
    }

    [Fact]
    public void PauseResumeAndTheWaysOut()
    {
        Start();
        Play(1);
        GP_manager gp = Mission;
        // Pause freezes time, calls the pause ad and shows a non-empty hint. Resume restores time
        // and the music.
        gp.Pause();
        Assert.True(Called("call PauseADs"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Go("HUD/Pause/Panel/BOTTOM").activeSelf);
        Assert.NotEqual("", Text("HUD/Pause/Hint"));
        gp.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("GP_Manager/Music").isPlaying);
        // With no internet, MyPause shows the offline bottom bar instead and hides the HUD menu.
        // unsetting and setting resume and freeze time as well.
        EngineHost.SetInternetReachability(NetworkReachability.NotReachable);
        gp.MyPause();
        Assert.True(Shown("HUD/Pause/Panel/BOTTOM_withoutnet"));
        Assert.False(Go("HUD/Pause/Panel/BOTTOM").activeSelf);
        Assert.False(Shown("HUD/Menu"));
        gp.unsetting();
        Assert.Equal(1, Time.timeScale);
        gp.setting();
        Assert.Equal(0, Time.timeScale);

        gp.healthTextanimate();
        gp.magzinefullanimation();
        Assert.True(Shown("HUD/Popups/HealthFull"));
        Assert.True(Shown("HUD/Popups/MagazineFull"));
        // RateUs stores IsRate as 1, and the opened store URL appears in the log.
        gp.RateUs("");
        Assert.Equal(1, PlayerPrefs.GetInt("IsRate"));
        Assert.True(Logged("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.sniper"));
        gp.EnjoyingWindow_out();
        Assert.False(Shown("HUD/Popups/EnjoyingWindow"));

        // Replay reloads Mission1 with time running, and Home then returns to scene 0.
        gp.Replay();
        Tick(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Mission1", SceneManager.GetActiveScene().name);
        Mission.Home();
        Tick(0.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void NextMissionUnlocksAndRunsTheNextMissionUnfrozen()
    {
        Start(("Total_unlock_levels", 3));
        Play(1);
        KillAll();
        // Completion leaves time at 0 until NextMission. The next mission then runs at scale 1
        // with its number and task set. The unlock count stays at 3, because it was already past
        // 2.
        Tick(3.5f);
        Assert.Equal(0, Time.timeScale);
        Mission.NextMission();
        Tick(0.5f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PlayerPref.MissionNo);
        Assert.Equal("Stop the suicide bomber", PlayerPref.MissionTask);
        Assert.Equal(3, PlayerPrefs.GetInt("Total_unlock_levels"));
        Assert.True(Shown("HUD/LevelOneInfo"));
    }

    [Fact]
    public void ShopButtonInAMissionGoesHomeAndOpensTheShop()
    {
        Start();
        Play(4);
        // The shop button goes through the loading overlay to scene 0 with the shop open instead
        // of the main menu and the shop flag set. The gun price shown there is 300.
        Mission.PlaySceneShopButton();
        Assert.True(Called("call OpenLoading"));
        Tick(0.7f);
        Assert.True(Called("call HideLoading"));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("Canvas/Shop"));
        Assert.False(Shown("Canvas/MainMenu"));
        Assert.True(Sdk.hasOpenShop);
        Assert.Equal("300", Text("Canvas/Shop/Price/GunPrice"));
    }

    [Fact]
    public void ReloadsAreThrottledAndRefillTheMagazine()
    {
        Start();
        Play(1);
        // Emptying the magazine and then asking for two reloads in a row gives only one reload,
        // which refills to 5/50 within 1.1 s.
        PlayerPref.BulletLeft = 0;
        Tick(0.5f);
        Mission.ResetBullet();
        Mission.ResetBullet();
        Tick(1.1f);
        Assert.Single(Log.FindAll(l => l == "Reloading Sniper"));
        Assert.Equal("5/50", Text("HUD/Menu/TxtAmmo"));
    }

    [Fact]
    public void InMissionVideosRewardTheirItems()
    {
        Start();
        Play(1);
        UnityAdsExample ads = Get<UnityAdsExample>("GP_Manager");
        // The health video heals 70 damage back to 100. The grenade video brings the count to 6
        // with a popup, and the armor video brings armor to 5 and hides its ad button.
        Get<FPSPlayer>("FPS Player").ApplyDamage(70, null, false);
        ads.ShowRewardedAd("Playmode_Health");
        Assert.Equal(100, Get<FPSPlayer>("FPS Player").hitPoints);
        Assert.Equal(100, PlayerPref.Health);
        ads.ShowRewardedAd("Playmode_Grenade");
        Assert.Equal(6, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.True(Shown("HUD/Popups/FreeGrenade"));
        ads.ShowRewardedAd("Playmode_Armor");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalArmor"));
        Assert.False(Shown("HUD/Menu/ArmorAds"));
        PlayerPref.BulletLeft = 1;
        Tick(0.5f);
        // With one bullet left, the bullet video reports watched and refills the magazine to 5.
        ads.ShowRewardedAd("Playmode_Bullet");
        Tick(1.1f);
        Assert.Equal(5, PlayerPref.BulletLeft);
        Assert.True(Called("video AddBullet -> watched"));
    }
}
