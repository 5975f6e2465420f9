using UnityEngine;
using JalriTo.Board;
using JalriTo.Utils;

// The shop's buy prompt (public/proSceneGram), shown where carrier billing is not direct: it asks before a level (PanelType 1)
// or a hero (PanelType 2) is bought, as AndriodUnClockScene does on the map and hero screens. OK buys a gold hero with gold,
// or asks billing for a level or an RMB hero; what is paid for is unlocked, then the shop is unlocked and refreshed.
public class AndriodShopPrompt : MonoBehaviour
{
	public string AndriodText;
	public string AndriodPlaySellText;
	public string chibi;
	public string dongwu;
	public string nanman;
	public UILabel andriodSceneText;
	public int PanelType = 1;

	private int itemId;
	private int playType;
	private int price;
	private int fee;
	private string action;

	void Start()
	{
		TempRunInfo.CurrentCommanndObject = gameObject;
	}

	public void androidCallBackClick()
	{
		ClierThisPrompt();
	}

	public void OnCreatePromptPlayer(int playType, int id, string playName, int price)
	{
		this.playType = playType;
		this.price = price;
		itemId = id;
		string text = playType == 1 ? AndriodText : AndriodPlaySellText.Replace("{price}", price.ToString());
		andriodSceneText.text = text.Replace("{playName}", playName).Replace("{SceneName}", string.Empty);
		switch (id)
		{
			case 9: fee = 4; action = "sg_unlock_hzy"; break;
			case 12: fee = 5; action = "sg_unlock_hdc"; break;
			case 13: fee = 6; action = "sg_unlock_hdq"; break;
			case 14: fee = 7; action = "sg_unlock_hxq"; break;
		}
		TempRunInfo.shoppingScripte.isShopWindowLock();
	}

	public void OnCreatePrompt(string sceneName)
	{
		string name = string.Empty;
		switch (sceneName)
		{
			case "chibisuo": name = chibi; itemId = 2; fee = 1; action = "sg_unlock_s1"; break;
			case "shuizhaisuo": name = dongwu; itemId = 3; fee = 2; action = "sg_unlock_s3"; break;
			case "nanmansuo":
			case "andriodnanmansuo": name = nanman; itemId = 4; fee = 3; action = "sg_unlock_s4"; break;
		}
		andriodSceneText.text = AndriodText.Replace("{SceneName}", name).Replace("{playName}", string.Empty);
		TempRunInfo.shoppingScripte.isShopWindowLock();
	}

	public void OnClickPass()
	{
		if (PanelType == 2 && playType == 2)
		{
			if (int.Parse(TempRunInfo.scoring.GoldMass) >= price)
			{
				TempRunInfo.UpdateBuyPorpShop(itemId, price);
			}
			ClierThisPrompt();
		}
		else if (fee != 0)
		{
			SaveAction(action + "_");
			PluginInterface.DoFee(fee, new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK(SellLock), null);
		}
		else
		{
			ClierThisPrompt();
		}
	}

	public void SellLock(int type, int status, object callbackArg)
	{
		if (status == 0)
		{
			SaveAction(action + "_e_");
			if (PanelType == 1)
			{
				TempRunInfo.UpdateExposurelock(itemId);
			}
			else
			{
				PluginInterface.WriteSDCardFile(action, "1");
				TempRunInfo.UpdateBuyPorpShop(itemId, 0);
			}
		}
		ClierThisPrompt();
	}

	public void ClierThisPrompt()
	{
		TempRunInfo.shoppingScripte.isShopWindowUnLock();
		Destroy(gameObject);
	}

	void SaveAction(string prefix)
	{
		string userAction = prefix + PluginInterface.GetNetworkType();
		if (PluginInterface.GetNetSignal() != 0)
		{
			WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(TempRunInfo.saveUserAction), userAction, (int)SAVE_USER_ACTION_STATUS.WAIT_TO_POST_THE_SERVER);
		}
		else
		{
			TempRunInfo.saveUserAction((int)SAVE_USER_ACTION_STATUS.NO_NETWORK, userAction, Util.currentTimeMillis().ToString());
		}
	}
}
