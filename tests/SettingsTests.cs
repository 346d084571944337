/*
 * Tests for the settings screen. They check that each toggle and slider updates its mirrored
 * buttons and sliders, the live audio state and the saved values. They also check that a V-key
 * restart or a new Host brings the settings back. SettingsShown cuts the settings line out of the
 * show output, so whole settings can be compared as one string. The texture test checks that
 * random textures come from TextureControlling's lists and that turning them off leaves a material
 * untouched on a level change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 16 to 18: the settings, what a restart brings back, and the random textures.</summary>
public class SettingsTests : GameTest
{
    /// <summary>
    /// Reads the sprite name of the Image on the component, which tells the on/off and right/wrong
    /// icons apart.
    /// </summary>
    static string Sprite(Component c) { return c.GetComponent<Image>().sprite.name; }

    /// <summary>
    /// Takes the text after "settings:" up to the end of that line of the show output. If show has
    /// no such label, indexing [1] throws.
    /// </summary>
    string SettingsShown() { return Run("show").Split("settings:")[1].Split('\n')[0]; }

    [Fact]
    public void Settings_ToggleSoundMusicKeyboardAndPlayMode_MirrorTheSliders_AndSaveThePlayersChoice()
    {
        Start();
        Run("click Settings");
        Assert.True(gm.settings_GamePlayFunctionsPanel.activeSelf);
        Assert.True(gm.screenSpaceBackground.activeSelf);

        // Each toggle change is followed by SaveData before SavedOnDisk is read, so the disk
        // values reflect that save.
        Run("click SoundToggle", "click SaveData");
        Assert.True(AudioListener.pause);
        Assert.All(gm.soundToggle, b => Assert.Equal("Sound_Off", Sprite(b)));
        Assert.Equal(0, SavedOnDisk("soundOn"));
        Assert.Equal(1, SavedOnDisk("musicOn"));
        Run("click SoundToggle", "click MusicToggle", "click SaveData");
        Assert.False(AudioListener.pause);
        Assert.False(gm.gamePlayBgSound.activeSelf);
        Assert.All(gm.musicToggle, b => Assert.Equal("Music_Off", Sprite(b)));
        Assert.Equal(1, SavedOnDisk("soundOn"));
        Assert.Equal(0, SavedOnDisk("musicOn"));
        // Turning music back on re-enables the background sound object right away, without
        // SaveData.
        Run("click MusicToggle");
        Assert.True(gm.gamePlayBgSound.activeSelf);

        Run("click PlayWithKeyboard");
        Assert.True(saved.playWithKeyboard);
        Assert.Equal("Right_Mark", Sprite(gm.playWithKeyboard_Button));
        Run("click Vertical_Play_Mode");
        Assert.False(saved.playModeHorizontal);
        Assert.All(gm.verticalRightWrongImage, i => Assert.Equal("Right_Mark", i.sprite.name));
        Assert.All(gm.horizontalRightWrongImage, i => Assert.Equal("Wrong_Mark", i.sprite.name));

        // The menu speed slider and the settings vibration slider are mirrored into their other
        // slider, the saved speed and vibrationIntensityLong.
        Run("set Speed_Slider_Menu 150", "set Vibration_Slider_Settings 70");
        Assert.Equal(150, gm.playerMoveSpeedSlider_gamePlay.value);
        Assert.Equal(70, gm.vibrationValueSlider_mainMenu.value);
        Assert.Equal(150, saved.playerMoveSpeed);
        Assert.Equal(70, gm.vibrationIntensityLong);

        Run("click RandomTextureOnOff");
        Assert.All(gm.randomTextureOnOff_Text, t => Assert.Equal("Random Texture Off", t.text));
        // The random texture toggle writes randomTextureOn at once, with no SaveData click.
        Assert.Equal(0, SavedOnDisk("randomTextureOn"));
        Run("click RandomTextureOnOff");
        Assert.All(gm.randomTextureOnOff_Text, t => Assert.Equal("Random Texture ON", t.text));
    }

    [Fact]
    public void Restart_ByTheVKey_OrANewStart_BringsBackTheSavedProgressAndSettingsUnchanged()
    {
        Start(5);
        // Every setting is moved off its start value and saved, so the restart must bring back
        // non-default values.
        Run("click SoundToggle", "click MusicToggle", "click PlayWithKeyboard", "click Vertical_Play_Mode",
            "set Speed_Slider_Settings 150", "set Vibration_Slider_Settings 70", "click SaveData");
        string before = SettingsShown();

        Run("key V");
        Assert.Equal(before, SettingsShown());
        Assert.Contains("highest unlocked: 5", Run("show"));
        Assert.True(AudioListener.pause);
        Assert.False(gm.gamePlayBgSound.activeSelf);
        Assert.All(gm.soundToggle, b => Assert.Equal("Sound_Off", Sprite(b)));
        Assert.All(gm.musicToggle, b => Assert.Equal("Music_Off", Sprite(b)));
        Assert.Equal("Right_Mark", Sprite(gm.playWithKeyboard_Button));
        Assert.All(gm.verticalRightWrongImage, i => Assert.Equal("Right_Mark", i.sprite.name));
        Assert.Equal(150, gm.playerMoveSpeedSlider_mainMenu.value);
        Assert.Equal(70, gm.vibrationValueSlider_gamePlay.value);
        Assert.Equal(70, gm.vibrationIntensityLong);

        // Replacing host with a new Host(2) must still show the same settings line as before the
        // restart.
        host = new Host(2);
        Assert.Equal(before, SettingsShown());
    }

    [Fact]
    public void RandomTextures_ChangeOnReplayAndLevelChange_AndStayWhenOff()
    {
        Start(2);
        // Replay runs with random textures on, so each material's texture must come from the
        // matching TextureControlling list.
        Run("click Play", "wait 0.1", "click Start_Game", "click RePlayThecurrentLevel");
        TextureControlling textures = gm.GetComponent<TextureControlling>();
        Assert.Contains(gm.floorMaterial.mainTexture, textures.floorTextures);
        Assert.Contains(gm.mazeMaterial.mainTexture, textures.mazeTextures);
        Assert.Contains(gm.playerMaterial.mainTexture, textures.playerTextures);

        Run("click RandomTextureOnOff");
        // The floor texture is cleared after randomness is turned off, so any reassignment on the
        // level change would show up as non-null.
        gm.floorMaterial.mainTexture = null;
        Run("click PreviousLevelSelect");
        Assert.Null(gm.floorMaterial.mainTexture);
    }
}
