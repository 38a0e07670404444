/*
 * Counts coins that enter this trigger while moving and stores their indices in shared static run
 * data. It also updates an "n / total" label and eases a fill bar toward the collected fraction,
 * adding 0.001 per physics step until it reaches the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinDestroyer : MonoBehaviour {
   public Text textCoin;
    public Image imageBar;
    private float fillTarget;

    // Use this for initialization
    void Start () {
        Debug.Log("RunTimeData.starFound: " + RunTimeData.starFound);
        fillTarget = (float)RunTimeData.starFound / (float)RunTimeData.starFoundIndex.Length;
        imageBar.fillAmount = fillTarget;

    }

    // Update is called once per frame
    void FixedUpdate () {

        if(imageBar.fillAmount < fillTarget)
        {
            imageBar.fillAmount += 0.001f;
        }
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("coin"))
        {
            CoinBehaviour behaviour = coll.gameObject.GetComponent<CoinBehaviour>();
           if(behaviour.isMoving)
            {
                // starFound is both the count and the next free slot, so it must stay below the
                // array length here.
                RunTimeData.starFoundIndex[RunTimeData.starFound] = behaviour.coinIndex;
                RunTimeData.starFound++;
                textCoin.text = RunTimeData.starFound + " / " + RunTimeData.starFoundIndex.Length;
                Destroy(coll.gameObject);
                fillTarget = (float)RunTimeData.starFound / (float)RunTimeData.starFoundIndex.Length;
            }
        }
    }
}
