/*
 * Shows or hides the rinDian object through NGUITools.SetActive.
 */
using UnityEngine;

public class RiningOffOn : MonoBehaviour {
	
	public GameObject rinDian;
	
	
	/**关闭或显示雨滴**/
	public void isCloseRin(bool isTrue){
		NGUITools.SetActive(this.rinDian,isTrue);
	}
	
}
