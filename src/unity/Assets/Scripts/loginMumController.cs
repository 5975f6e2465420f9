using UnityEngine;

public class loginMumController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Register this object in TempRunInfo before the close call below.
        TempRunInfo.loginMum = this.gameObject;
        TempRunInfo.CloseLoginMum();
	}
}
