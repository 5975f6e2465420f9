/*
 * Confirmation panel for posting a share text to Weibo. The post result or a cancel goes to the
 * open confirmation panel when TempRunInfo has one, otherwise to TempRunInfo.rmb.
 */
using UnityEngine;

public class weiboquerenPanel : MonoBehaviour {
	public Camera weibo;
	public GameObject weiboPanel;	
   	private int weiboCamerValue;
	public GameObject loading;
	private ScoreEndWeiBoShare share ;
	// Use this for initialization
	
	void Start () {
		TempRunInfo.RmbLaoding(false);
		
		TempRunInfo.CurrentCommanndObject = this.gameObject;
		if(TempRunInfo.OpenWeiBoConfirmationPanel!=null){
			TempRunInfo.setObjectListSee(false);
		}
		
		if(TempRunInfo.pause){
			TempRunInfo.pause.OpenSunPanel();
		}
		
		TempRunInfo.WeiBoConfirmationPanel=this.transform.gameObject;
    	// Saved so UnClockWeiBo can restore input after ClockWeiBo sets the mask to zero, which
    	// stops the camera sending events.
    	weiboCamerValue = weibo.GetComponent<UICamera>().eventReceiverMask.value;
	}
	
	public void androidCallBackClick(){
		OnClickCancel();
	}
	
	public void OnClickPassDetermine(GameObject sender){
		TempRunInfo.weiboType=1;
		
		NGUITools.SetActive(loading, true);
		
		ScoreEndWeiBoShare share =	this.GetComponent<ScoreEndWeiBoShare>();
		// The text comes from the ScoreEndWeiBoShare on the same object; the result arrives in
		// WeiboPostCallBack.
		PluginInterface.WeiboPost( share.getShareTextFinally(), "", null, WeiboPostCallBack );
	}
		
	/// <summary>
	/// Status 0 means posted and also sets the matching sent flag. Any other status is passed on
	/// unchanged, and rmb is told the post failed.
	/// </summary>
	void WeiboPostCallBack(int status, object callbackArg)
	{
		Debug.Log("WeiboPostCallBack ******* status:"+status);
		if (status == 0) {
			
			if(TempRunInfo.OpenWeiBoConfirmationPanel!=null){
				TempRunInfo.OpenWeiBoConfirmationPanel.OnClickCellBack (status, callbackArg);
				TempRunInfo.DideWeiBoFaSong=true;
			}else{
				TempRunInfo.rmb.OnWeiboPosted(true);
				TempRunInfo.ShopWeiBoFaSong=true;
			}
		}
		else if(TempRunInfo.OpenWeiBoConfirmationPanel!=null){
			TempRunInfo.OpenWeiBoConfirmationPanel.OnClickCellBack (status, callbackArg);
		}else{
			TempRunInfo.rmb.OnWeiboPosted(false);
		}
	}
	
	public void ClockWeiBo(){
		weibo.GetComponent<UICamera>().eventReceiverMask.value=0;
	}
	
	public void UnClockWeiBo(){
		weibo.GetComponent<UICamera>().eventReceiverMask.value=weiboCamerValue;
	}
	
	/// <summary>
	/// Cancel is reported to the confirmation panel as status -3, after showing again the object
	/// list hidden in Start.
	/// </summary>
	public void OnClickCancel(){
		if(TempRunInfo.pause){
			TempRunInfo.pause.CloseSunPanel();
		}
		
		TempRunInfo.weiboType=1;
		
		if(TempRunInfo.OpenWeiBoConfirmationPanel!=null){
			TempRunInfo.setObjectListSee(true);
			TempRunInfo.OpenWeiBoConfirmationPanel.OnClickCellBack (-3, null);
		}else{
			TempRunInfo.rmb.OnClickCancel();	
		}
	}
}
