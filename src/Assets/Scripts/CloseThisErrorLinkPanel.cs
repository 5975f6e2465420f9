/*
 * Shows an error or confirmation panel and locks the UI underneath while it is visible. The status
 * line is copied from one of four labels, chosen by errorType and isCreate. Awake registers the
 * object as TempRunInfo.lineErro and hides panelGruop. onCreate shows the panel, picks the text,
 * and locks the shop button, the pause panel or the object list. onClickPass releases the same
 * lock and destroys the object. When errorType is 1, the panel skips both the text choice and the
 * ClockWeiBoConfirmationPanel lock.
 */
using UnityEngine;

public class CloseThisErrorLinkPanel : MonoBehaviour {
	public int errorType=1;
	public bool isCreate;
	public GameObject panelGruop;
	public UILabel text1;
	public UILabel text2;
	public UILabel text3;
	public UILabel text4;
	public UILabel textStuts;
	public bool isPassCtroler;
	// Use this for initialization
	void Awake () {
		TempRunInfo.lineErro=gameObject;
		if(errorType!=1)
		{
			TempRunInfo.ClockWeiBoConfirmationPanel();
			if(isCreate)
			{
				textStuts.text=text1.text;
			}else
            {	if(TempRunInfo.shareMode==0 && TempRunInfo.DideWeiBoFaSong && errorType==3)
				{
					textStuts.text=text3.text;
				}else
				if(TempRunInfo.shareMode==1 && TempRunInfo.ShopWeiBoFaSong && errorType==4)
				{
					textStuts.text=text4.text;
				}else
				{
					textStuts.text=text2.text;
				}
			}
		}
		NGUITools.SetActive(panelGruop,false);
	}
	public void onCreate()
	{
		NGUITools.SetActive(panelGruop,true);
		if (errorType!=1)
		{
			TempRunInfo.ClockWeiBoConfirmationPanel();
			if(isCreate)
			{
				textStuts.text=text1.text;
			}else
			{
				if(errorType==3)
				{
					textStuts.text=text3.text;
				}else
				if(errorType==4)
				{
					textStuts.text=text4.text;
				}else
				{
					textStuts.text=text2.text;
				}
			}
		}
		// The first non-null of OpenShopWindow and pause decides which lock applies. onClickPass
		// checks in the same order, so the matching lock is released.
		if(TempRunInfo.OpenShopWindow!=null)
		{
			TempRunInfo.LockShopButton();
			if(TempRunInfo.ShopWeiBoFaSong)
			{
				// isPassCtroler is set only here, when the shop window is open and ShopWeiBoFaSong
				// is true.
				this.isPassCtroler=true;
			}
		}else if(TempRunInfo.pause!=null)
		{
			TempRunInfo.LockOnPausePanel();
		}else
		{
			TempRunInfo.setObjectListSee(false);
		}
	}
	public void onClickPass()
	{
		if(errorType!=1)
		{
			TempRunInfo.UnClockWeiBoConfirmationPanel();
		}
		if(TempRunInfo.OpenShopWindow!=null)
		{
			TempRunInfo.UnLockShopButton();
		}else if(TempRunInfo.pause!=null)
		{
			TempRunInfo.UnLockOnPausePanel();
		}else if(TempRunInfo.isMainObject!=null)
		{
			if(TempRunInfo.isMainObject.name=="casfoo")
			{
				TempRunInfo.isMainObject.GetComponent<playGame>().CloseSunPanel();

			}else
			{
				TempRunInfo.setObjectListSee(true);
			}
		}else
		{
			TempRunInfo.setObjectListSee(true);
		}		
		Destroy(gameObject.transform.gameObject);
	}
}
