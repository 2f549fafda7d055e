/*
 * Plays a rewarded video on devices; in the editor it instead stores GetReward as true in
 * PlayerPrefs so reward handling can run.
 */
using UnityEngine;

public class rewardedVideo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    public void rewardedVideoFtn(string objectName)
    {

        if (!Application.isEditor)
        {
            AdsManager.Instance.showRewardedUnityApplovin();
        }
        else
        {
            PlayerPrefs.SetString("GetReward", "true");
            PlayerPrefs.Save();
        }

    }
}
