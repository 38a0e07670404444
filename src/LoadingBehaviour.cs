/*
 * Sizes the loading caption as a full-width strip a quarter of the screen tall. It then starts
 * loading, in the background, the scene named in RunTimeData.targetScene. The menu handlers set
 * that name before they open this scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBehaviour : MonoBehaviour {

    AsyncOperation async;

	// Use this for initialization
	void Start () {

        RectTransform rectTransform = GetComponent<RectTransform>();
        // This is integer division, so a 1080 px screen gives 270 and a font size of 216.
        float setSize = Screen.height / 4;
        rectTransform.sizeDelta = new Vector2(Screen.width, setSize);
        GetComponent<Text>().fontSize = (int)(setSize * 0.8f);

        async = Application.LoadLevelAsync(RunTimeData.targetScene);
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
