/*
 * Shows a loading overlay and a progress bar while a scene loads asynchronously. LoadLevel stores
 * the load in the static async field, and OnGUI polls that field. While loading, OnGUI pauses the
 * game and draws the progress. When the load is done, it unpauses, hides the overlay, clears the
 * field and saves device data. The object survives scene changes.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;

using System.Collections;

public class LoadingScreen : MonoBehaviour
{
    public Image background;
    public Texture2D progressBar;
    public Texture2D progressBarBackground;
    public Text loadingText;
    public Text loadingTextShadow;

    /// <summary>
    /// Null means no load is pending. LoadLevel starts a load only while it is null, so calls made
    /// during a load do not start a second one.
    /// </summary>
    static private AsyncOperation async = null;

    private bool shown;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded()
    {
        // Gives the canvas the new scene's main camera; OnGUI draws nothing while worldCamera is
        // null.
        GetComponent<Canvas>().worldCamera = Camera.main;
    }

    void Start()
    {
        background.gameObject.SetActive(false);
        loadingText.gameObject.SetActive(false);
        loadingTextShadow.gameObject.SetActive(false);
    }

    void OnGUI()
    {
        if ((GetComponent<Canvas>().worldCamera != null) && (async != null))
        {
            if (!async.isDone)
            {
                GameData.Pause();

                ShowLoadingScreen();

                GUI.DrawTexture(new Rect(0, Screen.height - 5, Screen.width, 10), progressBarBackground);
                // The bar's width scales with progress from 0 to 1, so at 0.5 on a 1080-pixel-wide
                // screen it is 540 pixels wide.
                GUI.DrawTexture(new Rect(0, Screen.height - 5, Screen.width * async.progress, 10), progressBar);
            }
            else
            {
                GameData.UnPause();

                
                Time.timeScale = 1.0f;

                HideLoadingScreen();
            }   
        }
    }

    public IEnumerator LoadLevel(int index)
    {
        if (async == null)
        {
            async = SceneManager.LoadSceneAsync(index);
        }

        while (async != null && !async.isDone)
        {
            yield return null;
        }
    }

    void ShowLoadingScreen()
    {
        background.gameObject.SetActive(true);
        loadingText.gameObject.SetActive(true);
        loadingTextShadow.gameObject.SetActive(true);

        loadingText.text = "LOADING";
        loadingTextShadow.text = "LOADING";

        Translator.Translate();
    }

    void HideLoadingScreen()
    {
        background.gameObject.SetActive(false);
        loadingText.gameObject.SetActive(false);
        loadingTextShadow.gameObject.SetActive(false);

        // Clearing async makes OnGUI skip the whole block afterwards, so unpausing and saving run
        // once per load.
        async = null;

        GameData.SaveDeviceData();
    }
}
