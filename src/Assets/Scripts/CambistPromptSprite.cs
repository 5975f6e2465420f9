/*
 * Popup that shows one of three inspector texts picked by a result code and destroys itself when
 * dismissed.
 */
using UnityEngine;

public class CambistPromptSprite : MonoBehaviour {
	public int cambistType = 0;
	public string succeed;
	public string defeated;
	public string invalid;
	public UILabel textLabel;
	// Use this for initialization
	void Start () {
	
	}
	public void onCreate(int type){
		cambistType = type;
		// 0 shows the success text and -1 the failure text; any other code, including statuses
		// that CambistScript passes through, shows the invalid text.
		if(type==0){
			textLabel.text=succeed;
		}else if(type==-1){
			textLabel.text=defeated;
		}else{
			textLabel.text=invalid;
		}
	}
	public void onClickPass(){
		DestroyObject(this.gameObject);
	}
}
