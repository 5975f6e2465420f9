/*
 * On click, passes RmbPorpId and the text of both price labels to RmbShopWindow on Target.
 */
using UnityEngine;

public class rmbPorpItem : MonoBehaviour {

	public string RmbPorpId;
	public UILabel Rmbprice ;
	public UILabel GameMony;
	
	public GameObject Target;
	public GameObject SendButton;
	
	public void OnClickRmbPorp()
	{
		
		Target.GetComponent<RmbShopWindow>().OnClickUseRmbBuyPorp(RmbPorpId,Rmbprice.text,GameMony.text);
	}
}
