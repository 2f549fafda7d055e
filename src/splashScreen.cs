/*
 * Runs the splash: after five seconds it shows an interstitial on devices, one second later starts
 * loading the arabian city scene asynchronously, and Update then mirrors load progress on the bar
 * image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class splashScreen : MonoBehaviour
{
    public Image loadingBarFG;
    private AsyncOperation async;
    private bool loadingBar;
    void Awake()
    {
        // Started by name, so renaming showAdCoroutine breaks it without a compile error; the same
        // holds for the Invoke of startScene.
        StartCoroutine("showAdCoroutine");
        if (!Application.isEditor)
        {
            AdsManager.Instance.hideBanner();
        }

    }

    public IEnumerator showAdCoroutine()
    {
        yield return new WaitForSeconds(5f);
        print("inside");
        if (!Application.isEditor)
        {
            AdsManager.Instance.ShowInterstitail();
        }
        Invoke("startScene", 1);

    }



    // Update is called once per frame
    void Update()
    {
        if (loadingBar)
        {
            loadingBarFG.fillAmount = async.progress;
            LoadALevel("arabian city");
        }

    }
    void startMainMenu()
    {
        async = Application.LoadLevelAsync("arabian city");
        loadingBar = true;
    }

    IEnumerator LoadALevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        yield return async;
    }
    void startScene()
    {
        startMainMenu();
    }
}
