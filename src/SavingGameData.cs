/*
 * Holds progress and settings and mirrors them in PlayerPrefs under keys equal to the field names.
 * Awake loads them, and SaveData writes all ten fields and flushes.
 */
using UnityEngine;

/// <summary>
/// The saved progress and settings. LoadSavedData runs in Awake, before GameManager.Start reads them;
/// a field keeps its initial value until something is saved under its name.
/// </summary>
public class SavingGameData : MonoBehaviour
{
    /// <summary>
    /// These initializers are the fallbacks LoadSavedData uses for any key never saved.
    /// </summary>
    public int maxWonLevelNum = 0;
    public int noOfLeftBalls = 3;
    public int playerMoveSpeed = 100;
    public float vibrationIntensityFloat = 50;
    public bool musicOn = true;
    public bool soundOn = true;
    public bool playWithKeyboard = false;
    public bool playModeHorizontal = true;
    public bool randomTextureOn = true;
    public bool notCallEachTime = false;

    /// <summary>
    /// Loading in Awake means the fields already hold saved values when other scripts' Start reads
    /// them.
    /// </summary>
    void Awake()
    {
        LoadSavedData();
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("maxWonLevelNum", maxWonLevelNum);
        PlayerPrefs.SetInt("noOfLeftBalls", noOfLeftBalls);
        PlayerPrefs.SetInt("playerMoveSpeed", playerMoveSpeed);
        PlayerPrefs.SetFloat("vibrationIntensityFloat", vibrationIntensityFloat);
        // Booleans are stored as 1 or 0.
        PlayerPrefs.SetInt("musicOn", musicOn ? 1 : 0);
        PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);
        PlayerPrefs.SetInt("playWithKeyboard", playWithKeyboard ? 1 : 0);
        PlayerPrefs.SetInt("playModeHorizontal", playModeHorizontal ? 1 : 0);
        PlayerPrefs.SetInt("randomTextureOn", randomTextureOn ? 1 : 0);
        PlayerPrefs.SetInt("notCallEachTime", notCallEachTime ? 1 : 0);
        // Flushes the written keys to storage.
        PlayerPrefs.Save();
    }

    public void LoadSavedData()
    {
        // Each field's current value is the default, so a missing key leaves it unchanged.
        maxWonLevelNum = PlayerPrefs.GetInt("maxWonLevelNum", maxWonLevelNum);
        noOfLeftBalls = PlayerPrefs.GetInt("noOfLeftBalls", noOfLeftBalls);
        playerMoveSpeed = PlayerPrefs.GetInt("playerMoveSpeed", playerMoveSpeed);
        vibrationIntensityFloat = PlayerPrefs.GetFloat("vibrationIntensityFloat", vibrationIntensityFloat);
        // Only a stored 1 reads as true; any other number reads as false.
        musicOn = PlayerPrefs.GetInt("musicOn", musicOn ? 1 : 0) == 1;
        soundOn = PlayerPrefs.GetInt("soundOn", soundOn ? 1 : 0) == 1;
        playWithKeyboard = PlayerPrefs.GetInt("playWithKeyboard", playWithKeyboard ? 1 : 0) == 1;
        playModeHorizontal = PlayerPrefs.GetInt("playModeHorizontal", playModeHorizontal ? 1 : 0) == 1;
        randomTextureOn = PlayerPrefs.GetInt("randomTextureOn", randomTextureOn ? 1 : 0) == 1;
        notCallEachTime = PlayerPrefs.GetInt("notCallEachTime", notCallEachTime ? 1 : 0) == 1;
    }
}
