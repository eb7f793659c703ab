/*
 * Plays missions through the Game helpers and checks the scripted parts inside them. These are the
 * time bomb, defused by looking at it up close; the hostage, who runs once the guards fall; the
 * suicide bomber; slow motion; and the animated props. Aim sets the player's position and the
 * weapon camera's facing, the two inputs the bomb tests vary. Bar reads the bomb's progress text.
 * Timed events are bracketed by one Tick that falls short and one that passes them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The time bomb, the hostage, the suicide bomber, slow motion and the animated props.</summary>
public class MissionPartsTests
{
    /// <summary>
    /// Only position and facing change here; the bomb tests use them to separate range from
    /// direction.
    /// </summary>
    static void Aim(Vector3 from, Vector3 direction)
    {
        Go("FPS Player").transform.position = from;
        Go("FPS Player/FPS Camera/Weapon Camera").transform.forward = direction;
    }

    static string Bar => Get<TextMesh>("TimeBomb/Bar").text;

    [Fact]
    public void TimeBombCountsDownAndIsDefusedByAimingAtItUpClose()
    {
        Start();
        Play(3);
        // Mission 3 starts the bomb clock at 01:59.
        Assert.Equal("01:59", Get<TextMesh>("TimeBomb/Timer").text);
        Aim(new Vector3(0, 0, 6), Vector3.forward);
        Tick(1.5f);
        Assert.Equal("---", Bar);
        // After 1.5 s of aiming from z = 6 the bar reads "---", and it still reads "---" after
        // looking away along +x for 1 s. Two more seconds of aiming finish the defuse.
        Aim(new Vector3(0, 0, 6), new Vector3(1, 0, 0));
        Tick(1f);
        Assert.Equal("---", Bar);
        Aim(new Vector3(0, 0, 6), Vector3.forward);
        Tick(2f);
        // A defuse stops the clock and the ticking sound, counts the extra task as 1/1 and shows
        // the spark.
        Assert.Equal("STOP", Get<TextMesh>("TimeBomb/Timer").text);
        Assert.False(Get<AudioSource>("TimeBomb").isPlaying);
        Assert.Equal(1, PlayerPref.ExtraTask_achivement);
        Assert.Equal("拆除炸弹  1/1", Text("HUD/ExtraTask/Text"));
        Assert.True(Shown("TimeBomb/Spark"));
        // The minimap icon is expected gone at once, and the whole minimap item within another 1.1
        // s. One second later the spark gives way to the defused text and the clock is blank.
        Assert.Throws<System.ArgumentException>(() => Go("TimeBomb/MiniMapItem/BombIcon"));
        Tick(1.1f);
        Assert.Throws<System.ArgumentException>(() => Go("TimeBomb/MiniMapItem"));
        Tick(1f);
        Assert.True(Shown("TimeBomb/DefusedText"));
        Assert.False(Shown("TimeBomb/Spark"));
        Assert.Equal("", Get<TextMesh>("TimeBomb/Timer").text);
    }

    [Fact]
    public void TimeBombIsNotDefusedFromTooFarOrWhenAimingElsewhere()
    {
        Start();
        Play(5);
        // From z = 3.5 the bomb counts as too far, unlike z = 6 above, and from z = 6 facing +x it
        // is not aimed at. Neither position starts the bar or counts the task.
        Aim(new Vector3(0, 0, 3.5f), Vector3.forward);
        Tick(4f);
        Assert.Equal("", Bar);
        Aim(new Vector3(0, 0, 6), new Vector3(1, 0, 0));
        Tick(4f);
        Assert.Equal("", Bar);
        Assert.Equal(0, PlayerPref.ExtraTask_achivement);
        // 4 + 4 + 113 = 121 s outlasts the 01:59 start, so the clock rests at 00:00 and does not
        // go negative.
        Tick(113f);
        Assert.Equal("00:00", Get<TextMesh>("TimeBomb/Timer").text);
    }

    [Fact]
    public void HostageRunsAfterTheKillsIdlesAtTheTargetAndCanDie()
    {
        Start();
        Play(4);
        // One kill is not enough, and the hostage still stands at (0, 0, 20). After the second
        // guard falls it runs, and 3 s later it idles 0.9 to 1 unit short of (10, 0, 20) with
        // layer 1 at full weight.
        Kill("Enemies/Enemy1_1");
        Tick(0.5f);
        Assert.Equal(new Vector3(0, 0, 20), Go("Hostage").transform.position);
        Kill("Enemies/Enemy1_2");
        Tick(0.1f);
        Assert.True(Get<Animator>("Hostage").GetCurrentAnimatorStateInfo(0).IsName("Run"));
        Tick(3f);
        Assert.InRange(Vector3.Distance(new Vector3(10, 0, 20), Go("Hostage").transform.position), 0.9f, 1f);
        Assert.True(Get<Animator>("Hostage").GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Assert.Equal(1, Get<Animator>("Hostage").GetLayerWeight(1));

        // Killing the hostage leaves the kill count at the two guards and plays Death. Game over
        // comes between 1.9 and 2.1 s later.
        Kill("Hostage");
        Assert.Equal(2, PlayerPref.KillEnemy);
        Assert.True(Get<Animator>("Hostage").GetCurrentAnimatorStateInfo(0).IsName("Death"));
        Tick(1.9f);
        Assert.False(Shown("HUD/GameOver"));
        Tick(0.2f);
        Assert.True(Shown("HUD/GameOver"));
        // Time scale is set back to 1 so the 8 s Tick advances game time after game over. The
        // hostage is expected removed by the end of it.
        Time.timeScale = 1;
        Tick(8f);
        Assert.Throws<System.ArgumentException>(() => Go("Hostage"));
    }

    [Fact]
    public void SuicideBomberWarnsOnceNearbyAndBlowsUpClose()
    {
        Start();
        Play(2);
        // At z = 25 the bomber is near but not close: its body's layer 1 goes to 0.3 and the
        // warning shows for about 2 s. It then stays off, so the warning comes only once.
        Go("Bomber").transform.position = new Vector3(0, 0, 25);
        Tick(0.1f);
        Assert.Equal(0.3f, Get<Animator>("Bomber/BomberBody").GetLayerWeight(1));
        Assert.True(Shown("HUD/Popups/SuiciderNearby"));
        Tick(2.1f);
        Assert.False(Shown("HUD/Popups/SuiciderNearby"));
        Tick(1f);
        Assert.False(Shown("HUD/Popups/SuiciderNearby"));

        // At z = 2 it blows up. It is listed as dead and counted as a kill, the player is left
        // with 25 hit points, and the explosion is logged at the bomber's position.
        Go("Bomber").transform.position = new Vector3(0, 0, 2);
        Tick(0.1f);
        Assert.Equal(new[] { "Bomber" }, Sdk.deadEnemy);
        Assert.Equal(25, Get<FPSPlayer>("FPS Player").hitPoints);
        Assert.True(Logged("Explosion at (0.0, 0.0, 2.0)"));
        Assert.False(Shown("Bomber"));
        Assert.Equal("1/4", Text("HUD/Menu/TxtKill"));
    }

    [Fact]
    public void SlowMotionScalesTimeAndThePhysicsStep()
    {
        Start();
        Play(1);
        Get<TimeManager>("GP_Manager").DoSlowmotion();
        // 0.001 is 0.05 times a 0.02 s step, so the physics step shrinks with the time scale.
        Assert.Equal(0.05f, Time.timeScale);
        Assert.Equal(0.001f, Time.fixedDeltaTime, 6);
    }

    [Fact]
    public void AnimatedPropsPlayHideTheGunRotateTintAndSort()
    {
        Start();
        Play(1);
        // The props start in their Salute and Wave states with the soldier's gun hidden. The gun
        // is back within the 30 s Tick at the end.
        Assert.True(Get<Animator>("Props/Soldier").GetCurrentAnimatorStateInfo(0).IsName("Salute"));
        Assert.True(Get<Animator>("Props/Flag").GetCurrentAnimatorStateInfo(0).IsName("Wave"));
        Assert.False(Shown("Props/Soldier/SoldierGun"));
        float angle = Go("Props/Radar").transform.localEulerAngles.y;
        Tick(2f);
        // The radar turns 20 degrees about y in 2 s, which is 10 degrees per second. The show
        // command prints its x rotation as 0.
        Assert.Equal(angle + 20, Go("Props/Radar").transform.localEulerAngles.y, 3);
        Assert.Contains(" rotation=(0.0, ", Commands.Execute("show Props/Radar"));

        // At start the sign is already tinted red, at half alpha on the image and full alpha on
        // the label, and its XTweenColor is disabled.
        Assert.Equal(new Color(1, 0, 0, 0.5f), Get<Image>("Props/Sign").color);
        Assert.Equal(new Color(1, 0, 0, 1), Get<Text>("Props/Sign/Label").color);
        Assert.False(Get<XTweenColor>("Props/Sign").enabled);

        // The expected order is not alphabetical; it is the order SortedItems produces. The log
        // keeps both the unsorted and the sorted lists with their numbers.
        Assert.Equal(new[] { "ITEM01", "ITEM75", "ITEM64", "ITEM05" }, Get<SortedItems>("Props/Sorter").items.ConvertAll(i => i.itemName));
        Assert.True(Logged("Unsorted: ITEM64 4") && Logged("Sorted: ITEM01 1"));
        Tick(30f);
        Assert.True(Shown("Props/Soldier/SoldierGun"));
    }
}
