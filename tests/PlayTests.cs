/*
 * Play-time tests drive the running game through Run command strings (tilt, click, wait, hold,
 * set, key, show) and then check the ball, the game manager gm, the saved data and the
 * Advertisement counters. Each test opens a level with PlayLevel or Start. It then waits either
 * for fixed seconds or, through WaitUntil, for a game flag such as playerDropped or an active
 * panel. Fixed waits tie the asserted clips, panels and positions to those timings. Progress is
 * checked both on the saved fields and through SavedOnDisk.
 */
using System.Linq;
using CodX.Android;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Jobs 4 to 12: rolling, winning, losing, keeping on with a saved ball and the ads.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void Ball_RollsByTheTiltOfTheChosenPlayMode()
    {
        PlayLevel(0);
        // In the default play mode a tilt of 0 1 0 rolls the ball toward positive z. The 0.05
        // margin only shows that it moved at all.
        Run("tilt 0 1 0", "wait 1.5");
        Assert.True(ball.transform.position.z > 0.05f);

        // Switching to vertical mode and replaying puts the ball back at its start (-0.5, 0.124,
        // 0) before the new tilt is tried.
        Run("click Vertical_Play_Mode", "click RePlayThecurrentLevel", "wait 1.5");
        AssertNear(new Vector3(-0.5f, 0.124f, 0), ball.transform.position);
        // In vertical mode the third axis is used, so 0 0 -1 gives the same positive-z roll that 0
        // 1 0 gave before.
        Run("tilt 0 0 -1", "wait 0.5");
        Assert.True(ball.transform.position.z > 0.05f);
    }

    [Fact]
    public void Ball_RollsByTheArrowKeysWhenPlayingWithTheKeyboard_AtTheSavedSpeed()
    {
        PlayLevel(0);
        // The sideways tilt is applied while keyboard play is on. x staying at -0.5 to two places
        // shows the tilt was ignored and only the Up arrow moved the ball.
        Run("click PlayWithKeyboard", "tilt -1 0 0", "wait 1", "hold UpArrow 0.5");
        float slow = ball.transform.position.z;
        Assert.True(slow > 0.05f);
        Assert.Equal(-0.5f, ball.transform.position.x, 2);

        // With the speed slider at 200, the same half-second hold after a replay must go more than
        // 1.5 times as far. For example, if the first hold reached 0.2, this one must pass 0.3.
        Run("set Speed_Slider_Menu 200", "click RePlayThecurrentLevel", "wait 1", "hold UpArrow 0.5");
        Assert.True(ball.transform.position.z > 1.5f * slow);
    }

    [Fact]
    public void Win_PlaysTheWinSoundThenClappingParticlesAndTheWinPanelWithTheTime_AndUnlocksTheNextLevel()
    {
        PlayLevel(0);
        // Level 0 is won within 2.2 s of tilting 1 0 0. At that moment the hole plays the win clip
        // and maxWonLevelNum is already 1, but the panel is not yet shown.
        Run("tilt 1 0 0", "wait 2.2");
        AudioSource hole = GameObject.Find("Destination_Hole").GetComponent<AudioSource>();
        Assert.True(gm.playerWon);
        Assert.Equal("Win", hole.clip.name);
        Assert.False(gm.youWonPanel.activeSelf);
        Assert.Equal(1, SavedOnDisk("maxWonLevelNum"));

        // Two seconds later the hole has switched to the clapping clip and started particles, and
        // the show text reports the win as 2 Secs.
        Run("wait 2");
        Assert.Equal("Clapping", hole.clip.name);
        Assert.True(gm.youWon_Particle_System.enableEmission);
        Assert.Contains("won: You won in 2 Secs in this try.\nlevel: 0, highest unlocked: 1", Run("show"));

        // Won again 5 to 7 s after the first win: the first win's panel routine must not stop this one.
        Run("wait 1.8", "click RePlayThecurrentLevel");
        // Replaying hides the win panel at once, even though the first win's routine is still
        // pending.
        Assert.False(gm.youWonPanel.activeSelf);
        Run("wait 4.5");
        Assert.True(gm.youWonPanel.activeSelf);
        // Five seconds after the second win's panel appears, particle emission is off again.
        Run("wait 5");
        Assert.False(gm.youWon_Particle_System.enableEmission);
    }

    [Fact]
    public void Win_OfAnOlderLevelUnlocksNothing_AndTheBallSinkingAfterTheWinLosesNothing()
    {
        // Start(2) begins with level 2 as the highest unlocked. Two presses of the previous-level
        // button pick an older level, which is then won.
        Start(2);
        Run("click Play", "click Start_Level_PreviousLevelSelect", "click Start_Level_PreviousLevelSelect", "wait 0.1",
            "click Start_Game", "tilt 1 0 0", "wait 10");

        // The tilt is kept for 10 s, past the win, yet only the win panel is open and
        // maxWonLevelNum is not raised.
        Assert.True(gm.youWonPanel.activeSelf);
        Assert.False(gm.youLostPanel.activeSelf);
        Assert.Equal(2, saved.maxWonLevelNum);
    }

    [Fact]
    public void TwoBallLevel_IsWonWithABallInEachHole()
    {
        // Level 24 has two balls, and winning it raises maxWonLevelNum to 25.
        PlayLevel(24);
        Run("tilt 1 0 0", "wait 4.5");

        Assert.True(gm.youWonPanel.activeSelf);
        Assert.Equal(25, saved.maxWonLevelNum);

        // Replay puts the second ball back and clears both holes, so it does not fall to a loss.
        Run("tilt 0 0 0", "click RePlayThecurrentLevel", "wait 8");
        Assert.False(gm.youLostPanel.activeSelf);
        Assert.False(GameObject.Find("First_Dest_Hole").GetComponent<First_Dest_Hole_24>().first_Dest_Hole_Won);
        Assert.False(GameObject.Find("Second_Dest_Hole").GetComponent<Second_Dest_Hole_24>().second_Dest_Hole_Won);
        // players[1] is the second ball, and the replay has put it back at (-0.5, 0.124, 0.5).
        AssertNear(new Vector3(-0.5f, 0.124f, 0.5f), gm.players[1].transform.position);

        // Home holds the balls still behind the main menu, so a tilt there drops none.
        Run("click Home", "tilt -1 0 -1", "wait 8");
        Assert.False(gm.youLostPanel.activeSelf);
    }

    [Fact]
    public void TwoBallLevel_OneBallInItsHoleDoesNotWin_AndAFallenBallPutsTheSecondBackAndClearsBothHoles()
    {
        // Level 33 also uses the Second_Dest_Hole_24 component, so the same two-hole rules are
        // checked here.
        PlayLevel(33);
        GameObject second = gm.players[2];
        Second_Dest_Hole_24 secondHole = GameObject.Find("Second_Dest_Hole").GetComponent<Second_Dest_Hole_24>();
        Run("tilt 1 0 0");
        // One ball in the second hole sets that hole's flag, but playerWon stays false.
        WaitUntil(() => secondHole.second_Dest_Hole_Won);
        Assert.False(gm.playerWon);

        // When the other ball falls and the lost panel opens, both hole flags are cleared. The
        // exact Equal shows the second ball was placed back at its start, not rolled there.
        WaitUntil(() => gm.youLostPanel.activeSelf);
        Assert.False(secondHole.second_Dest_Hole_Won);
        Assert.False(GameObject.Find("First_Dest_Hole").GetComponent<First_Dest_Hole_24>().first_Dest_Hole_Won);
        Assert.Equal(new Vector3(-0.5f, 0.124f, 0.5f), second.transform.position);
    }

    [Fact]
    public void FloorHole_DropsTheBallWithItsSoundAndOpensTheLostPanel()
    {
        // On level 1, tilting 1 0 0 rolls the ball into a floor hole.
        PlayLevel(1);
        Run("tilt 1 0 0");
        WaitUntil(() => gm.playerDropped);
        AudioSource sound = ball.GetComponent<AudioSource>();
        Assert.Equal("Ball_Dropping", sound.clip.name);
        Assert.True(sound.isPlaying);

        // Two seconds after the drop, the lost panel shows and the ball is inactive. No floor
        // collider and not the ball's collider is left as a trigger.
        Run("wait 2");
        Assert.True(gm.youLostPanel.activeSelf);
        Assert.False(ball.activeSelf);
        Assert.True(gm.allFloors.All(f => !f.GetComponent<BoxCollider>().isTrigger));
        Assert.False(ball.GetComponent<SphereCollider>().isTrigger);
    }

    [Fact]
    public void Bullet_SlowsTimeExplodesShakesVibratesAtTheIntensitySavedBeforeARestart_AndTheBallFalls()
    {
        Start(3);
        // Vibration 70 is saved and the V key restarts before play, so the 70 seen later must come
        // back from the saved data.
        Run("set Vibration_Slider_Menu 70", "click SaveData", "key V", "click Play", "click Start_Game", "show");
        Vector3 view = gm.MainCamera.transform.position;

        WaitUntil(() => gm.playerDropped);
        // At the bullet's hit, time runs at 0.3 scale, an explosion clone exists and the vibration
        // sent is the saved 70.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal(70, AndroidCommons.lastVibration);
        // The camera is checked 0.1 s later against where it stood before play, which shows the
        // shake.
        Run("wait 0.1");
        Assert.NotEqual(view, gm.MainCamera.transform.position);

        WaitUntil(() => gm.youLostPanel.activeSelf);
        Assert.False(ball.activeSelf);

        // A ball stopped at the muzzle is exploded by the next shot, which is made inside it.
        Run("click RePlayThecurrentLevel");
        ball.transform.position = new Vector3(-0.5f, 0.124f, 0.78f);
        WaitUntil(() => gm.playerDropped);
        Assert.False(ball.activeSelf);
        // playerCurrentPosition keeps the spot where the ball was exploded, the muzzle position
        // set above.
        AssertNear(new Vector3(-0.5f, 0.124f, 0.78f), gm.playerCurrentPosition);
        WaitUntil(() => gm.youLostPanel.activeSelf);
    }

    [Fact]
    public void Bullet_DoesNotVibrateWithVibrationOff()
    {
        PlayLevel(3);
        // Vibration is switched off before the bullet arrives, so no vibration value is recorded
        // at the drop.
        Run("set Vibration_Toggle off");

        WaitUntil(() => gm.playerDropped);
        Assert.Null(AndroidCommons.lastVibration);
    }

    [Fact]
    public void Ufo_RisesChasesAndCatchesTheBall()
    {
        Start(11);
        Run("click Play", "wait 0.1", "click Start_Game", "wait 2.5");
        GameObject ufo = GameObject.Find("GPS_UFO");
        // After 2.5 s the UFO has risen to height 0.7. The catch then disables the Player script,
        // freezes the body, sets the caught clip and leaves the UFO within 0.2 of the ball.
        Assert.Equal(0.7f, ufo.transform.position.y);

        WaitUntil(() => gm.youLostPanel.activeSelf);
        Assert.False(ball.GetComponent<Player>().enabled);
        Assert.Equal(RigidbodyConstraints.FreezeAll, ball.GetComponent<Rigidbody>().constraints);
        Assert.Equal("Player_Caught", ufo.GetComponent<AudioSource>().clip.name);
        AssertNear(ball.transform.position, ufo.transform.position, 0.2f);
    }

    [Fact]
    public void SavedBall_BringsTheBallBackWhereItDroppedSafeForThreeSeconds()
    {
        PlayLevel(1);
        Run("tilt 1 0 0");
        WaitUntil(() => gm.youLostPanel.activeSelf);
        // The tilt is levelled first, so the restored ball is not rolled off again during the
        // checks.
        Run("tilt 0 0 0", "click UseBallToKeepPlaying");

        Assert.True(ball.activeSelf);
        Assert.Equal(new Vector3(0, 0.124f, 0), ball.transform.position);
        Assert.True(gm.playerNewLifeViewer.activeSelf);
        Assert.False(gm.youLostPanel.activeSelf);
        Assert.Equal("Congrats ! Keep Playing.", gm.toastMessageText.text);
        // Using a saved ball lowers the stored count to 2.
        Assert.Equal(2, SavedOnDisk("noOfLeftBalls"));
        // Checks at 2.9 s and at 3.1 s bracket the three-second protection. Before it ends, the
        // ball is held at the life viewer at ball height. After it, protection, the viewer and the
        // hole supporter are all off.
        Run("wait 2.9");
        Assert.True(gm.playerCantBeDestroyed);
        AssertNear(ball.transform.position, gm.playerNewLifeViewer.transform.position);
        Assert.Equal(0.124f, ball.transform.position.y, 2);
        Run("wait 0.2");
        Assert.False(gm.playerCantBeDestroyed);
        Assert.False(gm.playerNewLifeViewer.activeSelf);
        Assert.False(gm.playerSupporterInEmptyHoles.activeSelf);
    }

    [Fact]
    public void SavedBall_WithNoneLeftIsRefusedWithAToast()
    {
        PlayLevel(1);
        // Zeroing noOfLeftBalls directly tests the refusal without losing a ball first. The count
        // must not go below 0.
        saved.noOfLeftBalls = 0;
        Run("click UseBallToKeepPlaying");

        Assert.Equal("Please Earn Ball Reward To Use It.", gm.toastMessageText.text);
        Assert.Equal(0, saved.noOfLeftBalls);
    }

    [Fact]
    public void RewardedVideo_WatchedToTheEndEarnsABall()
    {
        Start();
        // The click only shows the toast, and no ad has been shown yet. About 2 s later the
        // rewarded-zone ad is shown and the ball count reaches 4, both in memory and on disk.
        Run("click ClickHereToEarnBalls");
        Assert.Equal("Keep Data Connection ON. Watch Full Video.", gm.toastMessageText.text);
        Assert.Equal(0, Advertisement.shownCount);

        Run("wait 2.1");
        Assert.Equal("rewardedVideoZone", Advertisement.lastShownZone);
        Assert.Equal(4, saved.noOfLeftBalls);
        Assert.Equal(4, SavedOnDisk("noOfLeftBalls"));
    }

    [Fact]
    public void InterstitialAd_ShowsAtTheSecondDropButNotTheThird()
    {
        PlayLevel(1);
        Run("tilt 1 0 0");
        WaitUntil(() => gm.youLostPanel.activeSelf);
        // The first lost panel comes with one default-zone interstitial.
        Assert.Equal("defaultZone", Advertisement.lastShownZone);
        Assert.Equal(1, Advertisement.shownCount);

        Run("click RePlayThecurrentLevel");
        WaitUntil(() => gm.youLostPanel.activeSelf);
        // After the replay's drop, advertismentCount is 3 but no second ad has been shown.
        Assert.Equal(3, gm.advertismentCount);
        Assert.Equal(1, Advertisement.shownCount);
    }

    [Fact]
    public void InterstitialAd_FromLevel15OnFollowsTheCountsOfFour()
    {
        Start(15);
        Run("click Play");
        // From level 15 on, with advertismentCount forced to 6, a direct call shows one ad. After
        // the previous-level button, the same call shows none.
        gm.advertismentCount = 6;
        gm.ShowDefaultInterStitialAds();
        Assert.Equal(1, Advertisement.shownCount);

        Run("click Start_Level_PreviousLevelSelect");
        gm.ShowDefaultInterStitialAds();
        Assert.Equal(1, Advertisement.shownCount);
    }
}
