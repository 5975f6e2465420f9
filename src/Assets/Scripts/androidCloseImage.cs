using UnityEngine;

public class androidCloseImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Starts fully transparent; needs a UISprite on the same object.
		gameObject.GetComponent<UISprite>().alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
