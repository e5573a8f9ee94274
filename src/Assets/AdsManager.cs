/*
 * Plays Unity Ads placements on request. ShowAd shows a placement only when the ad service reports
 * it ready, stores its ID, and passes the outcome to HandleShowResult, where each case just
 * breaks. Reward only stores a reward label.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    string ID;
    string adReward;

    public void Reward(string reward)
    {

        adReward =  reward;

    }

    public void ShowAd(string placementID)
    {

        if (Advertisement.IsReady(placementID))
        {

            ID = placementID;

            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(placementID, options);
            
        }

    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {

            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:

                break;
            case ShowResult.Failed:
                break;

        }

    }
}
