/*
 * Lays out a level-map element in cells of a tenth of the screen height, scaling its editor
 * position by 39.5 units per cell. For buttons it adds orbiting stars for the stars saved in world
 * one, sizes the label and turns it white once the level is unlocked. LoadLevel opens an unlocked
 * level through the loading scene, stopping music when sound is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {
	
	public float width;
	public float height;
	public int buttonLevel;
	public bool isButton;

	// Use this for initialization
	void Start () {

		float cellLength = Screen.height/10.0f;
		// The width and height fields start as cell counts and are overwritten here with pixels.
		width = width*cellLength;
		height = height*cellLength;

		RectTransform rectTransform = GetComponent<RectTransform> ();

		// A position of 79 becomes two cells, which is 216 pixels on a 1080-pixel screen.
		float multiplierY = rectTransform.anchoredPosition.y/39.5f; // 39.5 is the default (unscalable) value.
		float multiplierX = rectTransform.anchoredPosition.x/39.5f;
		rectTransform.sizeDelta = new Vector2 (width, height);
		rectTransform.anchoredPosition = new Vector2 (
			cellLength*multiplierX,
			cellLength*multiplierY
			);

		if(isButton) {
			
			ScoreData scoreData;
			
			if (GameData.savedDataWorld1.TryGetValue <ScoreData> ("level_"+buttonLevel, out scoreData))
			{
				// The elapsedTime offsets place each star at a different point on the same orbit.
				switch (scoreData.totalStar) {
				case 1:
					GameObject starImage = Instantiate(Resources.Load ("star_map_level")) as GameObject;
					starImage.GetComponent<RectTransform>().parent = rectTransform;
					starImage.GetComponent<StarRotation>().elapsedTime = Random.Range (0, 9);
					break;
				case 2:
					int randomIndex = Random.Range (0,9);
					starImage = Instantiate(Resources.Load ("star_map_level")) as GameObject;
					starImage.GetComponent<RectTransform>().parent = rectTransform;
					starImage.GetComponent<StarRotation>().elapsedTime = 0.0f;
					starImage = Instantiate(Resources.Load ("star_map_level")) as GameObject;
					starImage.GetComponent<RectTransform>().parent = rectTransform;
					starImage.GetComponent<StarRotation>().elapsedTime = 4.5f;
					break;
				case 3:
					starImage = Instantiate(Resources.Load ("star_map_level")) as GameObject;
					starImage.GetComponent<RectTransform>().parent = rectTransform;
					starImage = Instantiate(Resources.Load ("star_map_level")) as GameObject;
					starImage.GetComponent<RectTransform>().parent = rectTransform;
					starImage.GetComponent<StarRotation>().elapsedTime = 3.0f;
					starImage = Instantiate(Resources.Load ("star_map_level")) as GameObject;
					starImage.GetComponent<RectTransform>().parent = rectTransform;
					starImage.GetComponent<StarRotation>().elapsedTime = 6.0f;
					break;
				}
			}

			Text textField = transform.GetChild (0).gameObject.GetComponent<Text> ();
			textField.fontSize = (int)(height*0.3f);
			textField.rectTransform.anchoredPosition = new Vector2(0, 0);
			
			// Unlocked levels are shown in white; locked levels keep the colours already set on
			// the image and text.
			if (buttonLevel <= GameData.GetUnlockedLevel()) {
				Image image = GetComponent<Image>();
				image.color = Color.white;
				textField.color = Color.white;
			}
		}
	}
	
	public void LoadLevel() {
		if (buttonLevel <= GameData.GetUnlockedLevel ()) {
			if(GameData.IsPlaySoundEffect()) {
				GameData.StopMusic();
			}
			// The scene name is level_ followed by the number, so button 3 targets level_3.
			RunTimeData.targetScene = "level_"+buttonLevel;
			Application.LoadLevel ("loading");
			RunTimeData.currentLevel = buttonLevel;
		}
	}
	
}
