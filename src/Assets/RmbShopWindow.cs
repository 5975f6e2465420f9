using UnityEngine;
using JalriTo.Board;

// The coin shop (App Store). Each row (rmbPorpItem) names a product; buying asks StoreKit, whose answer comes back through
// jichengPlugIn to TempRunInfo.ReceivRetrun, which credits the coins and unlocks MainCar (this shop's UI camera).
// Sharing the game on Weibo from here gives free coins once. While open it is TempRunInfo.OpenShopWindow and TempRunInfo.rmb.
public class RmbShopWindow : MonoBehaviour
{
	public GameObject MainCar;
	public UILabel monyLabel;
	private int mainCarValue;

	void Start()
	{
		TempRunInfo.OpenShopWindow = this;
		TempRunInfo.rmb = this;
		mainCarValue = MainCar.GetComponent<UICamera>().eventReceiverMask.value;
		updateMonyLabel();
	}

	void OnDestroy()
	{
		if (TempRunInfo.OpenShopWindow == this)
		{
			TempRunInfo.OpenShopWindow = null;
		}
		if (TempRunInfo.rmb == this)
		{
			TempRunInfo.rmb = null;
		}
	}

	public void updateMonyLabel()
	{
		monyLabel.text = TempRunInfo.scoring.GoldMass;
	}

	public void LockThisButton()
	{
		MainCar.GetComponent<UICamera>().eventReceiverMask.value = 0;
	}

	public void UnLockThisButton()
	{
		MainCar.GetComponent<UICamera>().eventReceiverMask.value = mainCarValue;
	}

	public void OnClickUseRmbBuyPorp(string id, string rmbPrice, string gameMoney)
	{
		Debug.Log("App Store: " + id + ", " + gameMoney + " coins for " + rmbPrice);
		LockThisButton();
		TempRunInfo.RmbLaoding(true);
		StoreKitBinding.purchaseProduct(id, 1);
	}

	public void CreateWeiBoSenceError(GameObject ContErrorPanel)
	{
		GameObject d = (GameObject)Instantiate(ContErrorPanel, Vector3.zero, Quaternion.identity);
		d.GetComponent<CloseThisErrorLinkPanel>().onCreate();
	}

	public void OnClickShareWeibo()
	{
		GameObject errorPanel = (GameObject)Resources.Load("public/LineErorr");
		errorPanel.GetComponent<CloseThisErrorLinkPanel>().isCreate = false;
		if (TempRunInfo.ShopWeiBoFaSong || PluginInterface.GetNetSignal() == 0)
		{
			errorPanel.GetComponent<CloseThisErrorLinkPanel>().errorType = TempRunInfo.ShopWeiBoFaSong ? 4 : 1;
			CreateWeiBoSenceError(errorPanel);
		}
		else if (!WeiboBoard.IsWeiboLogin())
		{
			PluginInterface.WeiBoLogin(onWeiboLogin, null);
		}
		else
		{
			LockThisButton();
			TempRunInfo.shareMode = 1;
			TempRunInfo.OpenWeiBoConfirmationPanel = null;
			Application.LoadLevelAdditive(8);
		}
	}

	void onWeiboLogin(int status, object callbackArg)
	{
		if (status == 0)
		{
			OnClickShareWeibo();
		}
	}

	public void OnWeiboPosted(bool isPosted)
	{
		if (isPosted)
		{
			TempRunInfo.ReceivRetrun("weiboShare", true);
		}
		OnClickCancel();
	}

	public void OnClickCancel()
	{
		Destroy(TempRunInfo.WeiBoConfirmationPanel);
		TempRunInfo.WeiBoConfirmationPanel = null;
		TempRunInfo.shareMode = 0;
		UnLockThisButton();
	}

	public void OnClickCellBacke()
	{
		Destroy(gameObject);
	}
}
