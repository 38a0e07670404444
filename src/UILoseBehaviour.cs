/*
 * Lays out one element of the lose menu, chosen by the UIType set on each object. The element is
 * either the backing panel or one of three stacked buttons, all measured on a grid of one tenth of
 * the screen height. Each button's first child holds its Text, whose font is scaled here. The
 * click handlers record in RunTimeData which scene to open, then switch to the "loading" scene,
 * which performs the actual load.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoseBehaviour : MonoBehaviour {

    const int PANEL = 0;
    const int RESUME = 1;
    const int MAIN_MENU = 2;
    const int LEVEL_SELECT = 3;

    public int UIType = 0;

	// Use this for initialization
	void Start () {

        float setSize = Screen.height / 10.0f;

        // UIType values outside 0 to 3 leave the object untouched.
        switch (UIType) {
            case PANEL:
                SetUpPanel(setSize);
                break;
            case RESUME:
                SetUpButtonResume(setSize);

                GameObject goResume = transform.GetChild(0).gameObject;
                Text text = goResume.GetComponent<Text>();
                // The label font is 1.25 grids, which is 135 on a 1080 screen.
                text.fontSize = (int)(setSize * 1.25f);
                break;
            case MAIN_MENU:
                SetUpButtonMainMenu(setSize);

                GameObject goMainMenu = transform.GetChild(0).gameObject;
                goMainMenu.GetComponent<Text>().fontSize = (int)(setSize * 1.25f);
                break;
            case LEVEL_SELECT:
                SetUpButtonLevelSelect(setSize);

                GameObject goLevelSelect = transform.GetChild(0).gameObject;
                goLevelSelect.GetComponent<Text>().fontSize = (int)(setSize * 1.25f);
                break;
        }

	}

    // Gesture Size 2
    void SetUpButtonResume(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 2;
        float width, height;

        // Buttons are 2 grids tall with a width of 3.83 heights, about 216 by 827 on a 1080
        // screen. The three buttons sit at plus 1.1 heights, 0 and minus 1.1 heights, which leaves
        // a gap of a tenth of a button between them.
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

        rectTransform.anchoredPosition = new Vector3(0, 0, 0);
    }

    void SetUpButtonLevelSelect(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 2;
        float width, height;

        height = gridSize * multiple;
        width = height * 3.83f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, -(height * 1.1f), 0);
    }

    // Gesture Size 8
    void SetUpPanel(float gridSize) {
        RectTransform rectTransform = GetComponent<RectTransform>();

        float multiple = 8;
        float width, height;

        // The panel is 8 grids tall and 1.2 times as wide, 864 by about 1037 on a 1080 screen,
        // centred behind the buttons.
        height = gridSize * multiple;
        width = height * 1.2f;
        rectTransform.sizeDelta = new Vector2(width, height);

        rectTransform.anchoredPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Replays the current level: isResumeGame is raised and the target is the scene that is loaded
    /// now.
    /// </summary>
    public void OnClickButtonResume() {
        RunTimeData.isResumeGame = true;
        RunTimeData.targetScene = Application.loadedLevelName;
        Application.LoadLevel("loading");
    }

    public void OnClickButtonMainMenu() {
        // targetScene is written after the reset, so it keeps its value whatever the reset clears.
        RunTimeData.ResetRunTimeData();
        RunTimeData.targetScene = "main_menu";
        Application.LoadLevel("loading");
    }

    public void OnClickButtonLevelSelect() {
        RunTimeData.ResetRunTimeData();
        RunTimeData.targetScene = "world_one_level_select";
        Application.LoadLevel("loading");
    }
}
