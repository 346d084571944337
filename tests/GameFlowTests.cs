/*
 * These tests drive the game through the host's script lines and check the menus, level select,
 * in-play buttons, Escape key, camera button and outside links. Each test calls Start, which may
 * first store a highest won level in the prefs, then Run feeds clicks, key presses, tilts and
 * waits, and the asserts read the game manager, the ball and the saved prefs. Waits advance game
 * time, so timings here, such as the one-second hold on the ball, are checked by waiting on either
 * side of them.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 3, 13, 14, 15, 19 and 20: the menus, level select and the buttons of play.</summary>
public class GameFlowTests : GameTest
{
    [Fact]
    public void FirstStart_OpensTheMenuWithMenuMusicAndStoresTheDefaultSettings()
    {
        // No highest level is stored, so the game sees a first start and must write every setting
        // default itself.
        Start();

        string screen = Run("show");
        Assert.StartsWith("panels: MainMenu\n", screen);
        Assert.Contains("music: MainMenu_BG playing", screen);
        // SavedOnDisk rereads the prefs file, so these pass only if the defaults were saved to
        // disk; an absent key would read as -1.
        Assert.Equal(1, SavedOnDisk("musicOn"));
        Assert.Equal(1, SavedOnDisk("soundOn"));
        Assert.Equal(0, SavedOnDisk("playWithKeyboard"));
        Assert.Equal(1, SavedOnDisk("randomTextureOn"));
        Assert.Equal(1, SavedOnDisk("notCallEachTime"));
    }

    [Fact]
    public void StartGame_PutsTheBallOnTheStartHoldsItOneSecondPlaysGameMusicAndStartsTheTimer()
    {
        // With 99 levels won, Play opens level select on level 99.
        Start(99);
        Run("click Play");
        Assert.True(gm.start_Game_Panel.activeSelf);
        Assert.Equal(99, gm.currentLevel);

        // The tilt comes before Start_Game so that the hold is tested: after 0.9 s the ball must
        // still be on the start, and by 1.4 s it must have rolled more than 0.1 along x.
        Run("wait 0.5", "tilt 1 0 0", "click Start_Game");
        Assert.Equal(Time.time, gm.startUpTime);
        Assert.Equal(new Vector3(-0.5f, 0.124f, 0), ball.transform.position);
        Assert.True(ball.activeSelf);
        Assert.Equal("GamePlay_BG", gm.gamePlayBgSound.GetComponent<AudioSource>().clip.name);
        Run("wait 0.9");
        AssertNear(new Vector3(-0.5f, 0.124f, 0), ball.transform.position, 0.001f);
        Run("wait 0.5");
        Assert.True(ball.transform.position.x > -0.4f);

        // The last level, won, is played again: the level shown stays within the levels.
        Run("wait 10", "click Home", "click Play", "wait 0.1", "click Start_Game", "wait 0.1");
        // Level 99 was won during the 10 s wait, so the highest won level becomes 100.
        Assert.Equal(100, saved.maxWonLevelNum);
        Assert.Equal(99, gm.currentLevel);
        // The level list holds at least 100 entries, with index 99 the last one played.
        Assert.True(host.scene.levels[99].activeSelf);
    }

    [Fact]
    public void LevelSelect_RefusesPastTheHighestUnlockedLevelAndBeforeLevelZero()
    {
        // Highest won level 1: next is refused on 1, and previous is refused on 0 after one step
        // back.
        Start(1);
        Run("click Play", "click Start_Level_NextLevelSelect");
        Assert.Equal(1, gm.currentLevel);
        // This text differs from the last-level refusal; it is the one for a level not yet
        // unlocked.
        Assert.Equal("Win This Level To Play Next Interesting Level.", gm.toastMessageText.text);

        Run("click Start_Level_PreviousLevelSelect", "click Start_Level_PreviousLevelSelect");
        Assert.Equal(0, gm.currentLevel);
        Assert.Equal("This is the begining Level", gm.toastMessageText.text);

        // After switching levels in select, only the chosen level is shown and the ball stays
        // hidden until Start_Game.
        Run("click Start_Level_NextLevelSelect", "wait 0.1");
        Assert.Equal(1, gm.currentLevel);
        Assert.True(host.scene.levels[1].activeSelf);
        Assert.False(host.scene.levels[0].activeSelf);
        Assert.False(ball.activeSelf);
        // The toast has hidden itself about 2 s after it was shown.
        Run("wait 2");
        Assert.False(gm.forToastMessage.activeSelf);
    }

    [Fact]
    public void LevelSelect_RefusesPastTheLastLevel()
    {
        // On 99 both limits apply, and the last-level text is the one expected.
        Start(99);
        Run("click Play", "click Start_Level_NextLevelSelect");

        Assert.Equal(99, gm.currentLevel);
        Assert.Equal("This Level Is The Last Level. More Levels Will Be Added Soon.", gm.toastMessageText.text);
    }

    [Fact]
    public void InPlay_ReplayNextPreviousAndHome()
    {
        Start(2);
        // The tilt and 1.5 s wait set the ball rolling, so the check below shows that changing
        // level puts it back on the start.
        Run("click Play", "click Start_Game", "tilt 1 0 0", "wait 1.5", "click PreviousLevelSelect", "wait 0.1");
        Assert.Equal(1, gm.currentLevel);
        Assert.True(host.scene.levels[1].activeSelf);
        AssertNear(new Vector3(-0.5f, 0.124f, 0), ball.transform.position);
        Assert.Equal("GamePlay_BG", gm.gamePlayBgSound.GetComponent<AudioSource>().clip.name);

        Run("click NextLevelSelect", "wait 0.1");
        Assert.Equal(2, gm.currentLevel);
        // From level 2 with 2 the highest won, next is refused in play as it is in select.
        Run("click NextLevelSelect");
        Assert.Equal(2, gm.currentLevel);
        Assert.Equal("Win This Level To Play Next Interesting Level.", gm.toastMessageText.text);

        // Replay holds the ball again, as a fresh start does.
        Run("wait 1.5", "click RePlayThecurrentLevel");
        AssertNear(new Vector3(-0.5f, 0.124f, 0), ball.transform.position);
        Assert.True(gm.keepPlayerFixed);

        // Home undoes play: ball hidden, menu shown, camera back to view 0 and menu music.
        Run("click Home");
        Assert.False(ball.activeSelf);
        Assert.True(gm.MainMenu.activeSelf);
        Assert.False(gm.GamePlaySece.activeSelf);
        Assert.Equal(0, gm.cameraPos_Num);
        Assert.Equal("MainMenu_BG", gm.gamePlayBgSound.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void InPlay_PreviousLevelIsRefusedOnLevelZero()
    {
        Start();
        // In play the level-zero refusal ends with a full stop, unlike the level-select text.
        Run("click Play", "click Start_Game", "click PreviousLevelSelect");

        Assert.Equal(0, gm.currentLevel);
        Assert.Equal("This is the begining Level.", gm.toastMessageText.text);
    }

    [Fact]
    public void EscapeKey_ClosesWhatIsOpenPausesAndResumesAndDoesNothingOnTheWinPanel()
    {
        // On the main menu Escape opens the quit dialog and a second Escape closes it; each other
        // menu panel is closed by one Escape.
        Start();
        Run("key Escape");
        Assert.True(gm.sureToQuitPanel.activeSelf);
        Run("key Escape");
        Assert.False(gm.sureToQuitPanel.activeSelf);
        Run("click QuitGame", "key Escape");
        Assert.False(gm.sureToQuitPanel.activeSelf);
        Run("click How_To_Play", "key Escape", "click About_Developer", "key Escape", "click Settings", "key Escape");
        Assert.StartsWith("panels: MainMenu\n", Run("show"));

        Run("click Play", "key Escape");
        Assert.True(gm.MainMenu.activeSelf);
        // The 1.1 s wait passes the start hold, so Escape here pauses real play; the 2 s of tilt
        // that follow must not move the ball.
        Run("click Play", "click Start_Game", "wait 1.1", "key Escape", "tilt 1 0 0", "wait 2");
        Assert.True(gm.gamePlayFunctionsPanel.activeSelf);
        Assert.True(gm.keepPlayerFixed);
        AssertNear(new Vector3(-0.5f, 0.124f, 0), ball.transform.position, 0.001f);
        Assert.Equal("MainMenu_BG", gm.gamePlayBgSound.GetComponent<AudioSource>().clip.name);
        // A second Escape resumes: the pause panel goes, the ball is free and game music returns.
        Run("key Escape");
        Assert.False(gm.gamePlayFunctionsPanel.activeSelf);
        Assert.False(gm.keepPlayerFixed);
        Assert.Equal("GamePlay_BG", gm.gamePlayBgSound.GetComponent<AudioSource>().clip.name);

        // Once the level is won, Escape leaves the win panel showing; the panels line is cut from
        // the show output before the level and won parts.
        Run("tilt 1 0 0", "wait 4", "key Escape");
        Assert.Equal("panels: GamePlay, YouWon_Panel, Camera_Mode_Button\n", Run("show").Split("level:")[0].Split("won:")[0]);
    }

    [Fact]
    public void CameraButton_CyclesTheViewsAndTheFollowingViewsTrackTheBall()
    {
        // Starting a game selects view 1; the button then steps to 2, a third view, 0 and back to
        // 1.
        Start();
        Run("click Play", "click Start_Game");
        Assert.Equal(1, gm.cameraPos_Num);

        Run("click ControllCameraPositions", "tilt 1 0 0", "wait 1.5");
        Assert.Equal(2, gm.cameraPos_Num);
        Assert.True(gm.secondaryCamera.activeSelf);
        Vector3 ballAt = ball.transform.position;
        // View 2 follows the ball from 1 above it.
        AssertNear(new Vector3(ballAt.x, ballAt.y + 1, ballAt.z), gm.MainCamera.transform.position, 0.05f);

        Run("click ControllCameraPositions", "wait 0.2");
        ballAt = ball.transform.position;
        // The third view follows from 1.5 above and 1.02 behind the ball.
        AssertNear(new Vector3(ballAt.x, ballAt.y + 1.5f, ballAt.z - 1.02f), gm.MainCamera.transform.position, 0.05f);

        Run("click ControllCameraPositions");
        Assert.Equal(0, gm.cameraPos_Num);
        // View 0 is a fixed position and turns the secondary camera off.
        Assert.Equal(new Vector3(0, 2.4f, -1.48f), gm.MainCamera.transform.position);
        Assert.False(gm.secondaryCamera.activeSelf);
        Run("click ControllCameraPositions");
        Assert.Equal(1, gm.cameraPos_Num);
    }

    [Fact]
    public void MenuPanels_HowToPlayAboutAndTheQuitDialog()
    {
        Start();
        Run("click How_To_Play");
        Assert.True(gm.how_To_Play_Panel.activeSelf);
        Assert.True(gm.screenSpaceBackground.activeSelf);
        Assert.Contains(gm.screenSpaceBackground.GetComponent<UnityEngine.UI.Image>().sprite, gm.sprite_For_Screen_Space_Bg);
        Run("click About_Developer");
        Assert.True(gm.about_Me_Panel.activeSelf);

        Run("click QuitGame");
        Assert.True(gm.sureToQuitPanel.activeSelf);
        Run("click SureToQuit_No");
        Assert.False(gm.sureToQuitPanel.activeSelf);
        Assert.False(gm.screenSpaceBackground.activeSelf);
        Assert.False(Application.quitAsked);

        // The slider value reaches the prefs file, so quitting must save the settings before the
        // quit is recorded.
        Run("set Speed_Slider_Menu 150", "click QuitGame", "click SureToQuit_Yes");
        Assert.Contains("; quit asked", Run("show"));
        Assert.Equal(150, SavedOnDisk("playerMoveSpeed"));
    }

    [Fact]
    public void Links_OpenThePagesTheEscapedFeedbackMailAndShareByAnAndroidIntent()
    {
        Start();
        Run("click FB_LikePage");
        Assert.StartsWith("https://www.facebook.com/", Application.lastOpenedURL);
        Run("click GooglePlus_LikePage");
        Assert.StartsWith("https://plus.google.com/", Application.lastOpenedURL);
        Run("click More_Games");
        Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.lastOpenedURL);
        Run("click Rate_the_Game");
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.lastOpenedURL);

        // The expected mail link escapes spaces as %20 and uses lower-case hex; since spaces must
        // not come out as '+', the text cannot have gone through a '+' escaping.
        Run("click FeeedbackEmail");
        Assert.StartsWith("mailto:feedback@mail.example?subject=FEEDBACK%2fSUGGESTION&body=Please%20Enter%20your%20message%20here%0a", Application.lastOpenedURL);
        // The device model from SystemInfo appears escaped in the mail body.
        Assert.Contains("Model%3a%20Stand-in%20device", Application.lastOpenedURL);
        Assert.DoesNotContain("+", Application.lastOpenedURL);

        // Sharing makes Android calls, which are recorded and printed by show; the intent
        // constants read as their qualified class names.
        Run("click ShareTheGame");
        Assert.Contains("activity setAction(android.content.Intent.ACTION_SEND) setType(text/plain) "
            + "putExtra(android.content.Intent.EXTRA_SUBJECT, " + gm.subject + ") putExtra(android.content.Intent.EXTRA_TEXT, " + gm.body + ")\n", Run("show"));
    }
}
