/*
 * Lays out one element of the pause menu by UIType. It uses the same grid and sizes as the lose
 * menu, with restart in the middle and the main-menu button at the bottom. Resume hides this
 * menu's canvas and gives input back to the gameplay canvas, undoing what the pause button did.
 * Restart and exit leave through the "loading" scene. Every path out sets Time.timeScale back to
 * 1, because the pause froze it and the value persists across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPauseBehaviour : MonoBehaviour {

    const int PANEL = 0;
    const int RESUME = 1;
    const int RESTART = 2;
    const int MAIN_MENU = 3;

    public int UIType = 0;

    /// <summary>
    /// The gameplay canvas to restore, which needs a GraphicRaycaster and a CanvasGroup.
    /// </summary>
    public GameObject canvasController;

	// Use this for initialization
	void Start () {

        float setSize = Screen.height / 10.0f;

        switch (UIType) {
            case PANEL:
                SetUpPanel(setSize);
                break;
            case RESUME:
                SetUpButtonResume(setSize);
                GameObject goResume = transform.GetChild(0).gameObject;
                Text text = goResume.GetComponent<Text>();
                text.fontSize = (int)(setSize * 1.25f);
                break;
            case RESTART:
                SetUpButtonResart (setSize);
                
                GameObject goRESTART = transform.GetChild(0).gameObject;
                goRESTART.GetComponent<Text>().fontSize = (int)(setSize * 1.25f);
                break;
            case MAIN_MENU:
                SetUpButtonMainMenu(setSize);
                
                GameObject goMainMenu = transform.GetChild(0).gameObject;
                goMainMenu.GetComponent<Text>().fontSize = (int)(setSize * 1.25f);
                break;
        }

	}

    // Gesture Size 2
    void SetUpButtonResume(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 2;
        float width, height;

        height = gridSize * multiple;
        width = height * 3.83f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, height * 1.1f, 0);
    }

    // Gesture Size 2
    void SetUpButtonMainMenu(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 2;
        float width, height;

        height = gridSize * multiple;
        width = height * 3.83f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, -(height * 1.1f), 0);
    }

    // Gesture Size 2
    void SetUpButtonResart(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 2;
        float width, height;

        height = gridSize * multiple;
        width = height * 3.83f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, 0, 0);
    }

    // Gesture Size 8
    void SetUpPanel(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 8;
        float width, height;

        height = gridSize * multiple;
        width = height * 1.2f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, 0, 0);
    }

    public void OnClickButtonResume() {
        // The parent is taken to be the pause canvas, so this button must sit directly under it.
        GameObject parent = transform.parent.gameObject;
        parent.GetComponent<GraphicRaycaster>().enabled = false;
        parent.GetComponent<Canvas>().enabled = false;
        // Re-enabling the raycaster lets touches reach the gameplay buttons again, and alpha 1
        // removes the 0.3 dimming.
        canvasController.GetComponent<GraphicRaycaster>().enabled = true;
        canvasController.GetComponent<CanvasGroup>().alpha = 1;
        Time.timeScale = 1.0f;
    }

    public void OnClickButtonExit() {
        RunTimeData.ResetRunTimeData();
        // Without this reset, the next scene would start with time frozen.
        Time.timeScale = 1.0f;
        RunTimeData.targetScene = "main_menu";
        Application.LoadLevel("loading");
        // Music is stopped only when IsPlaySoundEffect returns true.
        if (GameData.IsPlaySoundEffect()) {
            GameData.StopMusic();
        }
    }

    public void OnClickButtonRestart() {
        Time.timeScale = 1.0f;
        // Reloads the current scene through the loading screen, with isResumeGame raised as on the
        // lose menu, then requests an interstitial ad.
        RunTimeData.isResumeGame = true;
        RunTimeData.targetScene = Application.loadedLevelName;
        Application.LoadLevel("loading");
        GameData.ShowInterstitialAd();
    }
}
