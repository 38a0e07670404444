/*
 * Lays out one element of the win menu by UIType, on a grid of one twelfth of the screen height.
 * The elements are a panel, three star icons each with a text on the same row, and two buttons
 * side by side at the bottom. The main-menu and next-level handlers set the target scene in
 * RunTimeData, switch to the "loading" scene and then request an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWinBehaviour : MonoBehaviour {
    const int PANEL = 0;
    const int STAR_ONE = 1;
    const int STAR_TWO = 2;
    const int STAR_THREE = 3;
    const int MAIN_MENU = 4;
    const int NEXT_LEVEL = 5;
    const int TEXT_ONE = 6;
    const int TEXT_TWO = 7;
    const int TEXT_THREE = 8;

    public int UIType = 0;

	// Use this for initialization
	void Start () {

        float setSize = Screen.height / 12.0f;

        switch (UIType) {
            case PANEL:
                SetUpPanel(setSize);
                break;
            case STAR_ONE:
                // The star and text rows sit at 2.7, 0.7 and minus 1.3 grids, two grids apart. On
                // a 1080 screen these are 243, 63 and minus 117.
                SetUpStar(setSize, setSize * 2.7f);
                break;
            case STAR_TWO:
                SetUpStar(setSize, setSize * 0.7f);
                break;
            case STAR_THREE:
                SetUpStar(setSize, -(setSize * 1.3f));
                break;
            case NEXT_LEVEL:
                SetUpButtonNextLevel(setSize);
                break;
            case MAIN_MENU:
                SetUpButtonMainMenu(setSize);
                break;
            case TEXT_ONE:
                SetUpText(setSize, setSize * 2.7f);
                break;
            case TEXT_TWO:
                SetUpText(setSize, setSize * 0.7f);
                break;
            case TEXT_THREE:
                SetUpText(setSize, -(setSize * 1.3f));
                break;
        }

	}

    void SetUpPanel(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 10;
        float width, height;

        // The panel is 10 grids tall and 1.4 times as wide, 900 by 1260 on a 1080 screen.
        height = gridSize * multiple;
        width = height * 1.4f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, 0, 0);
    }

    void SetUpButtonMainMenu(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 1.5f;
        float width, height;

        height = gridSize * multiple;
        width = height * 3.83f;
        rectTransform.sizeDelta = new Vector2(width, height);

        // Buttons are 1.5 grids tall and about 517 wide on a 1080 screen, three grids below
        // centre. Main menu sits 0.6 widths left of centre and next level 0.6 widths right, so a
        // gap of 0.2 widths separates them.
        rectTransform.anchoredPosition = new Vector3(-(width * 0.6f), -(gridSize * 3), 0);

        GameObject go = transform.GetChild(0).gameObject;
        // The label font is 0.55 of the button height, which is 74 for a 135 tall button.
        go.GetComponent<Text>().fontSize = (int)(height * 0.55f);

    }

    void SetUpButtonNextLevel(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 1.5f;
        float width, height;

        height = gridSize * multiple;
        width = height * 3.83f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector2(width * 0.6f, -(gridSize * 3));

        GameObject go = transform.GetChild(0).gameObject;
        go.GetComponent<Text>().fontSize = (int)(height * 0.55f);
    }

    void SetUpStar(float gridSize, float y) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 1.5f;
        gridSize = gridSize * multiple;
        rectTransform.sizeDelta = new Vector2(gridSize, gridSize);

        // The square star is 1.5 grids wide, and its x is three star widths, 405 on a 1080 screen.
        rectTransform.anchoredPosition = new Vector2(gridSize * 3, y);
    }

    void SetUpText(float gridSize, float y) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float width, height;

        // The width follows the screen height, not the width. On a 1080 screen the text is 1080 by
        // 135 at x 72, with a font size of 81.
        width = Screen.height;
        height = gridSize * 1.5f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector2(gridSize * 0.8f, y);

        Text text = GetComponent<Text>();
        text.fontSize = (int)(gridSize * 0.9f);
    }

    public void OnClickButtonMainMenu() {
        RunTimeData.ResetRunTimeData();
        RunTimeData.targetScene = "main_menu";
        Application.LoadLevel("loading");

        if (GameData.IsPlaySoundEffect()) {
            GameData.StopMusic();
        }

        GameData.ShowInterstitialAd();
    }

    public void OnClickButtonNextLevel() {
        // The level number is read before the reset, so it is not lost whatever the reset clears.
        int nextLevel = RunTimeData.currentLevel + 1;
        RunTimeData.ResetRunTimeData();

        // Levels go up to 10, with scenes named "level_N". Finishing level 10 gives 11, which
        // returns to the main menu without setting currentLevel.
        if (nextLevel <= 10) {
            RunTimeData.currentLevel = nextLevel;
            RunTimeData.targetScene = "level_" + nextLevel;
            Application.LoadLevel("loading");
        }else {
            if (GameData.IsPlaySoundEffect()) {
                GameData.StopMusic();
            }

            RunTimeData.targetScene = "main_menu";
            Application.LoadLevel("loading");
        }

        // The ad is requested on both branches.
        GameData.ShowInterstitialAd();
    }
}
