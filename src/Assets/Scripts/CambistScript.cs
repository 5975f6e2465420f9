/*
 * Code-redemption panel. Start locks the shop window and registers the panel in TempRunInfo.
 * Submitting strips spaces, and empty or placeholder input gets a failure popup; anything else is
 * sent through RedeemGoodsUseCode and the loading object is shown. resultRedeem turns the status
 * into an activation save or gold credit plus a prompt, or into an error panel. Every outcome
 * passes through OnClickCancel, which unlocks the shop and destroys the panel, so the lock from
 * Start is always released.
 */
using UnityEngine;
using JalriTo.Board;

public class CambistScript : MonoBehaviour {
	public UILabel cambistNumber;
    public GameObject loadingPlay;
	string cambist;
	public string initStr;
	// Use this for initialization
	void Start () {
		TempRunInfo.shoppingScripte.isShopWindowLock ();
		TempRunInfo.isCambistPanelOpen = gameObject; 
	}

	
	public void OnClickCambist(){ 
		// Spaces are removed before checking, so "12 34" is sent as "1234" and "   " counts as
		// empty.
		cambist = cambistNumber.text.Replace (" ", string.Empty);
		if (cambist == string.Empty || cambist == initStr) {
			GameObject loadPerfab = (GameObject)Resources.Load ("public/cambistPrompt");
			GameObject close = (GameObject)Instantiate (loadPerfab, Vector3.zero, Quaternion.identity);
			close.GetComponent<CambistPromptSprite>().onCreate(-1);
			OnClickCancel();
		} 
		else if(cambist != null && cambist != initStr) {
			WeiboBoard.RedeemGoodsUseCode(cambist,new REDEEM_GOODS_USE_CODE(resultRedeem));
            NGUITools.SetActive(loadingPlay, true);
		}
	}
    public void CloseLoading()
    { 
        NGUITools.SetActive(loadingPlay, false);
    }

	public void resultRedeem(int status,int type,int filed){
		GameObject loadPerfab;
		// Status 0 is success: type 1 saves the activation file, and any other type credits filed
		// as gold. Status -2 opens the connection-error panel. Every other status goes to the
		// prompt, which shows it as invalid unless it is -1.
		if (status == 0) {
			if(type==1){
				TempRunInfo.saveActivateFile("sg_game_activate");
			}else{
				TempRunInfo.cambistUpGold(filed);
			}
			loadPerfab = (GameObject)Resources.Load ("public/cambistPrompt");
			GameObject close = (GameObject)Instantiate (loadPerfab, Vector3.zero, Quaternion.identity);
			close.GetComponent<CambistPromptSprite>().onCreate(0);
			OnClickCancel();
		}else if(status == -2) {
			loadPerfab = (GameObject)Resources.Load ("public/LineErorr");
			GameObject ErrorLink = (GameObject)Instantiate (loadPerfab, Vector3.zero, Quaternion.identity);
			ErrorLink.GetComponent<CloseThisErrorLinkPanel> ().onCreate ();
			OnClickCancel();
		}else{
			loadPerfab = (GameObject)Resources.Load ("public/cambistPrompt");
			GameObject close = (GameObject)Instantiate (loadPerfab, Vector3.zero, Quaternion.identity);
			close.GetComponent<CambistPromptSprite>().onCreate(status);
			OnClickCancel();
		}
	}
	public void OnClickCancel()
	{
		TempRunInfo.shoppingScripte.isShopWindowUnLock ();
		DestroyObject(transform.gameObject); 
	}

	
	public void OnClickEditShareText()
	{
		if (cambistNumber.text == initStr) {
			cambistNumber.text = string.Empty;	
		}
		// Binds text entry to the label. onShareTextChanged writes each new value into both the
		// stored code and the label.
		WeiboBoard.BindTypeToText(cambist, null, new WeiboBoard.BIND_TYPE_CALLBACK (onShareTextChanged));
	}
	
	private void onShareTextChanged(object callbackArg, string text)
	{
		cambist = text;
		cambistNumber.text = text;
	}
}
