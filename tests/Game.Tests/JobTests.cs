/*
 * Each test sends console output to a fresh writer and resets shared statics. It then builds a
 * level through Levels and drives it with clicks, key presses and waits counted in whole frames.
 * Results are read from printed lines, from what GUI drew in the last frame, from object lookups
 * and from the game's static fields. Click and Escape each set one input and run exactly one
 * frame, so the engine uses that input up there.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs of shared/JOBS.md, each level built by the example's own Levels, driven frame by frame.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own writer; Printed counts
    /// lines in it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        Screen.width = 800;
        Screen.height = 480;
        Application.quit = false;
        // Statics outlive a test, so these flags are reset here. HealthBar.curHealth is reset
        // instead by HealthBar.Start on the first frame of level 2.
        Global.attackOnPlayer = Global.isPause = Global.gun2 = AttackOnPlayer.attack = false;
        PlayerPrefs.SetInt("unlockLevel", 1);
    }

    static void Click(float x, float y)
    {
        Input.click = new Vector3(x, y, 0);
        Levels.Frame();
    }

    static void Escape()
    {
        Input.key = KeyCode.Escape;
        Levels.Frame();
    }

    static void Wait(float seconds)
    {
        // Rounding makes 0.5 seconds exactly 25 frames at 0.02. Unlike Program's wait, this loop
        // does not stop on Quit.
        for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
            Levels.Frame();
    }

    static string Drawn => string.Join("\n", GUI.drawn);

    /// <summary>
    /// This counts all output of the test so far, so lines from every level loaded in the same test
    /// add up.
    /// </summary>
    int Printed(string start) => output.ToString().Split('\n').Count(line => line.StartsWith(start));

    static EnemyController Shooter()
    {
        // Loading again gives a fresh shooter and player, dropping anything the test added.
        Levels.Load(2);
        return GameObject.Find("Shooter").GetComponent<EnemyController>();
    }

    [Fact]
    public void MainMenuOpensTheStorePlaysAndExits()
    {
        Levels.Load(0);
        Click(584, 290);
        Click(584, 362);
        Assert.Equal(1, Printed("StartApp: showAd"));
        Assert.Equal(2, Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.shootergame"));
        Escape();
        Assert.Contains("texture btnExit", Drawn);
        // After Escape, the exit dialog's texture is drawn in place of the play button.
        Assert.DoesNotContain("button play", Drawn);
        Click(690, 230);
        Click(584, 218);
        // The level menu exists only after the frame, because Levels.Frame loads a requested level
        // after running it.
        Assert.NotNull(GameObject.Find("Level menu"));
        Levels.Load(0);
        Escape();
        Click(690, 168);
        Assert.True(Application.quit);
    }

    [Fact]
    public void LevelSelectStartsOnTheHighestUnlockedLevelAndPlaysIt()
    {
        PlayerPrefs.SetInt("unlockLevel", 2);
        Levels.Load(1);
        Levels.Frame();
        // With unlockLevel 2, the menu opens on level 2's picture.
        Assert.Contains("texture Gamelevel2", Drawn);
        Click(228, 213);
        Levels.Frame();
        Assert.Contains("texture GameLevel1", Drawn);
        Click(556, 213);
        Click(376, 370);
        Assert.Equal(2, PlayerPrefs.GetInt("selectedLevel", 0));
        Assert.True(Global.gun2);
        Assert.Equal(3, Printed("Level menu sounds buttonClick"));
        Assert.Equal(2, Printed("StartApp: showAd"));
        // A player exists, so level 2 was built from the request.
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void LevelSelectCapsAtTenShowsLocksAndGoesBack()
    {
        PlayerPrefs.SetInt("unlockLevel", 12);
        Levels.Load(1);
        Levels.Frame();
        // An unlockLevel of 12 still shows level 10 and no next button.
        Assert.Contains("texture Gamelevel10", Drawn);
        Assert.DoesNotContain("button next", Drawn);
        PlayerPrefs.SetInt("unlockLevel", 1);
        Levels.Load(1);
        Click(556, 213);
        Levels.Frame();
        Assert.Contains("texture LevelLocked", Drawn);
        Assert.DoesNotContain("button play level", Drawn);
        Click(300, 340);
        Assert.NotNull(GameObject.Find("Main menu"));
        Levels.Load(1);
        Escape();
        // Escape on the level menu also leads back to the main menu.
        Assert.NotNull(GameObject.Find("Main menu"));
    }

    [Fact]
    public void ShooterIdlesRunsAtThePlayerAndFiresInBursts()
    {
        var enemy = Shooter();
        Wait(0.5f);
        Assert.True(enemy.animation.IsPlaying("idleAnim"));
        // At z 25 the player is 35 units from the shooter at z 60.
        Levels.Move(0, 25);
        Wait(0.5f);
        Assert.True(enemy.animation.IsPlaying("runAnim"));
        Assert.True(enemy.transform.position.z < 60);
        Levels.Move(0, 35);
        Wait(1);
        Assert.InRange(Printed("Instantiate bullet"), 4, 6);
        Wait(3.5f);
        // After 4.5 seconds in range, exactly 15 bullets have been fired and the shooter is idle
        // again.
        Assert.Equal(15, Printed("Instantiate bullet"));
        Assert.True(enemy.animation.IsPlaying("idleAnim"));
    }

    [Fact]
    public void ShooterHoldsFireWhenBlockedWhenThePlayerIsDeadAndOnceDead()
    {
        Shooter();
        // The wall is a radius-2 sphere at z 50 on layer 0, on the line from the shooter at z 60
        // to the player at z 35, so mask 1 lets Linecast hit it.
        var wall = new GameObject("Wall").AddComponent<SphereCollider>();
        wall.radius = 2;
        wall.transform.position = new Vector3(0, 0, 50);
        Levels.Move(0, 35);
        Wait(1);
        var enemy = Shooter();
        Levels.Frame();
        // Health is set after one frame, because the first frame's HealthBar.Start resets
        // curHealth to 100.
        HealthBar.curHealth = 0;
        Levels.Move(0, 35);
        Wait(1);
        Assert.True(enemy.animation.IsPlaying("idleAnim"));
        enemy = Shooter();
        enemy.status.hp = 0;
        Levels.Move(0, 35);
        Wait(1);
        Assert.False(enemy.animation.IsPlaying("idleAnim"));
        // Printed spans all three phases, so none of them fired a bullet.
        Assert.Equal(0, Printed("Instantiate bullet"));
    }

    [Fact]
    public void ShooterReloadsAnEmptyMagazineFromItsBullets()
    {
        var enemy = Shooter();
        // Two shots empty the magazine. A reload then fills it to 30 and takes 30 from the 900000
        // bullets in total.
        enemy.currentBulletsInMagazine = 2;
        Levels.Move(0, 35);
        Wait(1);
        Assert.Equal(2, Printed("Instantiate bullet"));
        Assert.Equal(30, enemy.currentBulletsInMagazine);
        Assert.Equal(900000 - 30, enemy.totalBullets);
        Assert.True(enemy.animation.IsPlaying("reloadAnim"));
    }

    [Fact]
    public void EnemyBulletLowersHealthAndShowsTheHitOverlayForAWhile()
    {
        Shooter();
        Levels.Move(0, 35);
        Wait(0.5f);
        // Two bullets of 5 damage leave 100 - 10 = 90.
        Assert.Equal(90, HealthBar.curHealth);
        // The overlay covers the whole 800 by 480 screen that the constructor set.
        Assert.Contains("texture playerHited (x:0, y:0, width:800, height:480)", Drawn);
        Wait(4.3f);
        // 75 damage in all is 15 bullets of 5, which matches the 15 fired in a full run of shots.
        Assert.Equal(25, HealthBar.curHealth);
        Assert.DoesNotContain("playerHited", Drawn);
    }

    [Fact]
    public void AlarmZoneShowsEnemyFireUntilPaused()
    {
        var fire = Shooter().GetComponent<EnemyFireControl>().enemyFire;
        Levels.Frame();
        Assert.False(fire.activeSelf);
        // This puts the player on the zone's centre at z 10.
        Levels.Move(0, 10);
        Levels.Frame();
        Assert.True(fire.activeSelf);
        Global.isPause = true;
        Levels.Frame();
        Assert.False(fire.activeSelf);
    }

    [Fact]
    public void EnemyFireHidesAfterAGuardStrikes()
    {
        var fire = Shooter().GetComponent<EnemyFireControl>().enemyFire;
        Levels.Move(0, 10);
        Levels.Frame();
        Assert.True(fire.activeSelf);
        // This puts the player on the guard at x 10, z 45.
        Levels.Move(10, 45);
        Levels.Frame();
        Assert.False(fire.activeSelf);
    }

    [Fact]
    public void GuardPatrolsThenStrikesThePlayer()
    {
        Levels.Load(2);
        var guard = GameObject.Find("Guard");
        Wait(2);
        // At 1.5 units per second, the guard walks 2 units from z 45 to z 43 in about 1.33
        // seconds. It then walks 1 unit back in the remaining 0.67 seconds, which leaves it at z
        // 44.
        Assert.InRange(guard.transform.position.z, 43.5f, 44.5f);
        Levels.Move(10, 45);
        Levels.Frame();
        Assert.False(guard.GetComponent<PatrolBehavior>().enabled);
        Assert.True(guard.GetComponent<Animation>().IsPlaying("punch") || guard.GetComponent<Animation>().IsPlaying("kick"));
        Assert.Contains("texture kill-screen-effect (x:0, y:0, width:800, height:480)", Drawn);
        // Find skips inactive objects, so both guns were deactivated.
        Assert.Null(GameObject.Find("pistol"));
        Assert.Null(GameObject.Find("rifle"));
        Assert.True(AttackOnPlayer.attack);
    }

    [Fact]
    public void BombsBlastEveryFiveSecondsWithTheirSound()
    {
        Levels.Load(2);
        Wait(9);
        // Nine seconds hold two blasts, and each prints one sound line.
        Assert.Equal(2, Printed("Instantiate blast(Clone)"));
        Assert.Equal(2, Printed("Bomb sound sounds blast"));
    }

    [Fact]
    public void NoBlastsWhenTheLevelStartsPaused()
    {
        // Pause is set before loading, so it holds from the level's first frame.
        Global.isPause = true;
        Levels.Load(2);
        Wait(6);
        Assert.Equal(0, Printed("Instantiate blast"));
    }
}
