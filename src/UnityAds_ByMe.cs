using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads of a zone; a rewarded video watched to the end earns the player one ball.
/// </summary>
public class UnityAds_ByMe : MonoBehaviour
{
    public string gameId;

    private GameManager gm;
    private SavingGameData savingGameData;

    void Start()
    {
        gm = GetComponent<GameManager>();
        savingGameData = GetComponent<SavingGameData>();
        Advertisement.Initialize(gameId);
    }

    public void ShowAd(string zone)
    {
        if (Advertisement.IsReady(zone))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(zone, options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished && gm.increaseEarnedBalls)
        {
            savingGameData.noOfLeftBalls++;
            savingGameData.SaveData();
        }
    }
}
