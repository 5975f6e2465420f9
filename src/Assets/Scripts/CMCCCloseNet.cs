/*
 * Hides its own object at start when the close flag in TempRunInfo is set.
 */
using UnityEngine;

public class CMCCCloseNet : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (TempRunInfo.CMCC_CLOSE_WEIBO)
        {
            NGUITools.SetActive(gameObject, false);

        }
	}

}
