/*
 * Fades every sprite of a wall to invisible while an object tagged "player" is inside its 2D
 * trigger, and back to opaque when it leaves. The trigger handlers only record the start alpha,
 * the target alpha and the start time. Update then applies the fade each frame until it finishes.
 */
using UnityEngine;

public class TransparentWall : MonoBehaviour {

    SpriteRenderer[] spriteRendererChild;
    Color color;

    public float changeColorSpeed = 1.0f;

    bool isChangeColor;

    float startTime, length, endAlpha, startAlpha;

    void Start() {
        spriteRendererChild = gameObject.GetComponentsInChildren<SpriteRenderer>();
    }

	// Update is called once per frame
	void Update () {
        if (isChangeColor) {
            // Dividing by the alpha distance keeps the rate constant at changeColorSpeed alpha per
            // second. At speed 1, a fade from 1 to 0 takes 1 s and a fade from 0.4 takes 0.4 s.
            // Lerp clamps ratios above 1.
            float _radio = (Time.time - startTime) * changeColorSpeed / length;
            // Every sprite gets pure white with the new alpha, which replaces any other tint.
            color = new Color(1, 1, 1, Mathf.Lerp(startAlpha, endAlpha, _radio));
            for (int i = 0; i < spriteRendererChild.Length; i++) {
                spriteRendererChild[i].color = color;
            }

            if (_radio >= 1) {
                isChangeColor = false;
            }
        }
	}

    void OnTriggerEnter2D(Collider2D coll){
        if (coll.gameObject.tag.Equals("player")) {
            isChangeColor = true;
            // The first sprite's alpha stands for the whole wall, so a fade that is cut short
            // restarts from where it stopped. The object or its children must have at least one
            // SpriteRenderer.
            length = startAlpha = spriteRendererChild[0].color.a;
            endAlpha = 0;
            startTime = Time.time;
        }
    }

    void OnTriggerExit2D(Collider2D coll) {
        if (coll.gameObject.tag.Equals("player")) {
            isChangeColor = true;
            startAlpha = spriteRendererChild[0].color.a;
            endAlpha = 1;
            length = 1 - spriteRendererChild[0].color.a;
            startTime = Time.time;
        }
    }
}
