/*
 * Hides the assigned dialog when the scene starts, and again each time this object is clicked.
 */
using UnityEngine;

public class ScoreEndWeiBoDialogClose : MonoBehaviour 
{
	
	public GameObject dialog;
	
	//------------------------------------------------------------------------
	void Start () 
	{
		NGUITools.SetActive(dialog, false);
	}

    //------------------------------------------------------------------
	// Update is called once per frame
    //------------------------------------------------------------------
	void Update () 
	{	
	}

    //------------------------------------------------------------------
    void OnClick()
    {
        NGUITools.SetActive(dialog, false);
    }
}
