/*
 * Raises the object by 122.623 units in local y, once, when it starts.
 */
using UnityEngine;

public class AndroidShopUpdate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		this.gameObject.transform.localPosition=new Vector3(this.gameObject.transform.localPosition.x,this.gameObject.transform.localPosition.y+122.623f,this.gameObject.transform.localPosition.z );
		
	}
}
