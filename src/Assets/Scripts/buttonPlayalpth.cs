/*
 * Makes the object's UISprite pulse by fading alpha to 0 and back to 1, repeating, 0.05 per frame.
 */
using UnityEngine;

public class buttonPlayalpth : MonoBehaviour {

    private UISprite myPick;

    private bool playAlpha = false;
	// Use this for initialization
	void Start () {

        myPick = (UISprite)transform.gameObject.GetComponent(typeof(UISprite));
	}
	
	// Update is called once per frame
	void Update () {

        if (myPick != null)
        {
            // False means fading out and true means fading in; each end clamps alpha and flips
            // direction, so one cycle takes about 40 frames.
            if (playAlpha == false)
            {
                if (myPick.alpha > 0.0f)
                {
                    myPick.alpha -= 0.05f;
                }
                else
                {
                    myPick.alpha = 0;
                    playAlpha = true;
                }
            }
            else if (myPick.alpha < 1f)
            {
                myPick.alpha += 0.05f;

            }
            else
            {
                myPick.alpha = 1;
                playAlpha = false;
            }

        }
	}
}
