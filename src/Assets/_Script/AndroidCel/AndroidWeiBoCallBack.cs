/*
 * Sends the click on to onClickChildMouse of the playGame component on "casfoo".
 */
using UnityEngine;

public class AndroidWeiBoCallBack : MonoBehaviour {

	
	public void androidCallBackClick(){
		GameObject.Find("casfoo").GetComponent<playGame>().onClickChildMouse();
	}
	
}
