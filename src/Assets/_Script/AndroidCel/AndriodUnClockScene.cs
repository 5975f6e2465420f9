/*
 * Shows a prompt for unlocking a scene or for unlocking or buying a hero, and carries out the
 * confirm action. Start looks up the shared playGame object and, for hero panels, the selecteHero
 * component. OnCreatePromptPlayer or OnCreatePrompt fills the label and stores heroId, sellType
 * and playPriceOne, which OnClickPass and SellSceneLock read later, so one of them must run first.
 * Each user action is logged online through WeiboBoard when there is a net signal, or saved
 * locally otherwise. Paid hero unlocks go through PluginInterface.DoFee, whose callback
 * SellSceneLock applies the unlock, and ClierThisPrompt closes the panel by destroying its object.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using JalriTo.Board;
using JalriTo.Utils;


/// <summary>
/// 用于现实安卓是解锁场景提示
/// </summary>
public class AndriodUnClockScene : MonoBehaviour {
	
	/// <summary>
	/// Placeholders replaced here are {playName} in OnCreatePromptPlayer and {SceneName} in
	/// OnCreatePrompt.
	/// </summary>
	public string AndriodText;//提示解锁场景的文字
	/// <summary>
	/// Both {price} and {playName} are replaced in this text.
	/// </summary>
	public string AndriodPlaySellText;//提示售出场景文字
	public string AndriodTitle;//标题文字
	/// <summary>
	/// Shown as it is, with no replacement, when OnCreatePromptPlayer gets type 4.
	/// </summary>
	public string IosUnlockPlayer;
	
	
	/// <summary>
	/// chibi, dongwu and nanman are put into {SceneName} for the matching scene names in
	/// OnCreatePrompt.
	/// </summary>
	public string chibi;
	public string dongwu;
	public string nanman;
	/// <summary>
	/// Indexed by hero id minus 8, so hero id 8 reads element 0 and hero id 12 reads element 4.
	/// </summary>
	public List<string> playName;
	public UILabel andriodSceneText;//提示文字label
	public GameObject OkButton;
	public GameObject CanclButton;
	public playGame playUpdate;
	
	private int heroId;
	private int playPriceOne;
	private GameObject proGram;
	private GameObject itemPanel;
	private GameObject selectGame;
	private selecteHero hero;
	private int sellType;
	/// <summary>
	/// 1 means a scene prompt and 2 a hero prompt. Start treats any value other than 1 as a hero
	/// prompt, while OnClickPass acts only on 1 or 2.
	/// </summary>
	public int PanelType=1;
	// Use this for initialization
	void Start () {
		// The replaced value comes from the object named "casfoo", so that object must exist when
		// the prompt starts.
		playUpdate=(playGame)GameObject.Find("casfoo").GetComponent(typeof(playGame));
		TempRunInfo.CurrentCommanndObject = this.gameObject;
		if(PanelType==1){
			
		}else{
			// Only hero prompts look up selecteHero, so hero stays null when PanelType is 1 and
			// the hero branches must not run then.
			selectGame=GameObject.Find("selectePlayer");
			hero=(selecteHero)selectGame.GetComponent(typeof(selecteHero));
		}
		
	}
	public void androidCallBackClick(){

		ClierThisPrompt();
	}
	
	/// <summary>
	/// type 1 shows the unlock text and type 4 shows IosUnlockPlayer with the OK button hidden. Any
	/// other type shows the sale text and stores the price.
	/// </summary>
	public void OnCreatePromptPlayer(int type,int playerName,string playerPrice){
		
		
		// Both panels are used only later, by SellSceneLock, when the gold is too low.
		// AndroidChangeHeroPrompt2 is used in place of AndroidChangeHeroPrompt when it is set.
		proGram=TempRunInfo.AndroidHeroPromptNoMoney;
		if(TempRunInfo.AndroidChangeHeroPrompt2 != null){
			itemPanel=TempRunInfo.AndroidChangeHeroPrompt2;
		}else{
			itemPanel=TempRunInfo.AndroidChangeHeroPrompt;
		}
		
		string metext=string.Empty;
		heroId=playerName;
		// playerName must be at least 8 and less than playName.Count plus 8.
		string trueName=playName[playerName-8].ToString();
		sellType=type;
		if(type!=4){
			if(type==1){
				metext=AndriodText.Replace("{playName}",trueName);
			}else{
				// Only the whole part of the price is kept, so "25.50" gives 25 and "300" gives
				// 300. int.Parse throws if that part is not a number.
				string[] priceOne=playerPrice.Split('.');
				string newPriceOne=priceOne[0].ToString();
				playPriceOne=int.Parse(newPriceOne);
				metext=AndriodPlaySellText.Replace("{price}",playerPrice).Replace("{playName}",trueName);
			}
			andriodSceneText.text=metext;
		}else{
			NGUITools.SetActive(OkButton, false);
			// Moving the cancel button to x = 0 centers it once OK is hidden.
			CanclButton.transform.localPosition=new Vector3(0,CanclButton.transform.localPosition.y,CanclButton.transform.localPosition.z );
			andriodSceneText.text=IosUnlockPlayer;
		}
		
	}
	
	/// <summary>
	///创建解锁场景提示
	/// </summary>
	/// <param name='sceneName'>
	/// 场景名
	/// </param>
	public void OnCreatePrompt(string sceneName){
		// A scene name that matches none of the checks leaves the label empty.
		string metext=string.Empty;
		if(sceneName=="chibisuo"){
			metext=AndriodText.Replace("{SceneName}",chibi);
		}else if(sceneName=="shuizhaisuo"){
			metext=AndriodText.Replace("{SceneName}",dongwu);
		}else if(sceneName=="nanmansuo"||sceneName=="andriodnanmansuo"){
			metext=AndriodText.Replace("{SceneName}",nanman);
		}
		andriodSceneText.text=metext;
	}
	
	/// <summary>
	/// Its signature matches SAVE_USER_ACTION_CALLBACK, so it serves both as the online callback
	/// and for direct local saves.
	/// </summary>
	private void saveUserAction(int status, string userAction, string actionTime) 
	{ 
		TempRunInfo.SaveUserActionFile(status,userAction,actionTime); 
	} 
	/// <summary>
	/// 点击确认之后调取的支付
	/// </summary>
	public void OnClickPass(){
		// Stays 0 when the map or hero id matches no case below.
		int payType=0;
		if(PanelType==1){
			string sellsceneName=string.Empty;
			// Only maps 2, 3 and 4 get an action name. Any other map logs an empty name.
			switch(selecteUseringmap.map){
				case 2:
					sellsceneName="sg_unlock_s1";
					payType=1;
					break;
				case 3:
					sellsceneName="sg_unlock_s3";
					payType=2;
					break;
				case 4:
					sellsceneName="sg_unlock_s4";
					payType=3;
					break;
			}
			// With a net signal, WeiboBoard sends the action and reports back through
			// saveUserAction. Without one, it is saved directly with status -1 and the current
			// time in milliseconds.
			if(PluginInterface.GetNetSignal()!=0){	
						
				WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),sellsceneName,0);	
			}else{					
				saveUserAction(-1,sellsceneName,JalriTo.Utils.Util.currentTimeMillis().ToString());	
			}
	
		}else if(PanelType==2){
			// sellType 2 is a purchase with in-game gold. Every other type is paid through DoFee.
			if(sellType!=2){
				string sellplayerName=string.Empty;
				switch(heroId){
					case 9:
						sellplayerName="sg_unlock_hzy";
						payType=4;
						break;
					case 12:
						sellplayerName="sg_unlock_hdc";
						payType=5;
						break;
					case 13:
						sellplayerName="sg_unlock_hdq";
						payType=6;
						break;
					case 14:
						sellplayerName="sg_unlock_hxq";
						payType=7;
						break;
				}
				
				if(PluginInterface.GetNetSignal()!=0){				
					WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),sellplayerName,0);	
				}else{					
					saveUserAction(-1,sellplayerName,JalriTo.Utils.Util.currentTimeMillis().ToString());	
				}
				// SellSceneLock gets the payment result. Hero ids outside 9, 12, 13 and 14 reach
				// this call with payType 0.
				PluginInterface.DoFee(payType,new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK(SellSceneLock), null);	
				
			}else{
				// If the gold covers the price, the hero is bought and the hero view refreshed.
				// The prompt closes whether or not the purchase happened.
				if(int.Parse(TempRunInfo.scoring.GoldMass)>=playPriceOne){
					TempRunInfo.UpdateBuyPorpShop(heroId,playPriceOne);
					hero.OnclickUpdateHero();
					
				}
				ClierThisPrompt();
				
			}
			
		}
	}
	/// <summary>
	/// Acts only when status is 0. A failed payment just closes the prompt.
	/// </summary>
	public void SellSceneLock(int type,int status, object callbackArg){
		if(status==0){
			// For maps 2 to 4, logs the action ending in "_e" and updates the exposure lock for
			// that map, then playUpdate.Send runs.
			if(PanelType==1){
				string sellsceneName=string.Empty;
				switch(selecteUseringmap.map){
					case 2:
						sellsceneName="sg_unlock_s1_e";
						TempRunInfo.UpdateExposurelock(2);
						break;
					case 3:
						sellsceneName="sg_unlock_s3_e";
						TempRunInfo.UpdateExposurelock(3);
						break;
					case 4:
						sellsceneName="sg_unlock_s4_e";
						TempRunInfo.UpdateExposurelock(4);
						break;
				}
				//解锁场景
				if(PluginInterface.GetNetSignal()!=0){	
							
					WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),sellsceneName,0);	
				}else{					
					saveUserAction(-1,sellsceneName,JalriTo.Utils.Util.currentTimeMillis().ToString());	
				}
				playUpdate.Send();
				
			}else{
				string sellplayerName=string.Empty;
				//解锁英雄
				if(PanelType==2&&sellType==2){
					if(int.Parse(TempRunInfo.scoring.GoldMass)>=playPriceOne){
						TempRunInfo.UpdateBuyPorpShop(heroId,playPriceOne);
						hero.OnclickUpdateHero();
						
					}else{
						// When CMCC_CLOSE_WEIBO is set, a game that is not yet activated is
						// charged fee 9, with the result going to GameActivateResule. Otherwise
						// fee 8 is charged, with the result going to emptionResult. Each action is
						// logged with the network type appended.
						if(TempRunInfo.CMCC_CLOSE_WEIBO){
							if(!TempRunInfo.isGameActivate){
								
							
								string backNow="sg_game_activate_"+PluginInterface.GetNetworkType();
								if(PluginInterface.GetNetSignal()!=0){	
											
									WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),backNow,0);	
								}else{					
									saveUserAction(-1,backNow,JalriTo.Utils.Util.currentTimeMillis().ToString());	
								}
								PluginInterface.DoFee(9,new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK(GameActivateResule), null);	
								
								
							}else{
							  PluginInterface.DoFee(8,new PluginInterface.PLUGIN_PAY_RELEASE_LOCK_CALLBACK(emptionResult), null);	
							  string backNow2="sg_charge_"+PluginInterface.GetNetworkType();
							if(PluginInterface.GetNetSignal()!=0){	
										
								WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),backNow2,0);	
							}else{					
								saveUserAction(-1,backNow2,JalriTo.Utils.Util.currentTimeMillis().ToString());	
							}

							}
							// Returning here skips ClierThisPrompt, so the prompt stays open while
							// the fee runs.
							return;
						}
						// Shows the no-money prompt and passes the hero id, price and mode 1 to
						// ClosePromptScripte.UpdateChangePanel.
						NGUITools.SetActive(proGram,true);
						itemPanel.GetComponent<ClosePromptScripte>().UpdateChangePanel(heroId,playPriceOne,1);
						
						
					}
					
					
				}else{
					
					
					string playerIsBuy=string.Empty;
					// playerIsBuy is the action logged for this completed unlock, and
					// sellplayerName names the SD card file written below.
					switch(heroId){
						case 9:
							playerIsBuy="sg_unlock_hzy_e";
							sellplayerName="sg_unlock_hzy";
							break;
						case 12:
							playerIsBuy="sg_unlock_hdc_e";
							sellplayerName="sg_unlock_hdc";
							break;
						case 13:
							playerIsBuy="sg_unlock_hdq_e";
							sellplayerName="sg_unlock_hdq";
							break;
						case 14:
							playerIsBuy="sg_unlock_hxq_e";
							sellplayerName="sg_unlock_hxq";
							break;
						
					}
	
					//已经解锁过了 所以下次再调用解锁费用的时候 可以直接解锁
					string saveddta="1";
					string sceneName=sellplayerName;
					PluginInterface.WriteSDCardFile(sceneName,saveddta); 

					if(PluginInterface.GetNetSignal()!=0){	
								
						WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),playerIsBuy,0);	
					}else{					
						saveUserAction(-1,playerIsBuy,JalriTo.Utils.Util.currentTimeMillis().ToString());	
					}
					
					// The hero is added with a price of 0, since it was paid through the fee.
					TempRunInfo.UpdateBuyPorpShop(heroId,0);
					hero.OnclickUpdateHero();
				}
				
				
				
			}
		}
		ClierThisPrompt();
	}
	
	
	/// <summary>
	/// On success, logs the activation with the network type and saves the "sg_game_activate" file.
	/// </summary>
	public void GameActivateResule(int type,int status, object callbackArg){
		if(status==0){
			
			
			string backNow3="sg_game_activate_e_"+PluginInterface.GetNetworkType();
			if(PluginInterface.GetNetSignal()!=0){	
						
				WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),backNow3,0);	
			}else{					
				saveUserAction(-1,backNow3,JalriTo.Utils.Util.currentTimeMillis().ToString());	
			}
			TempRunInfo.saveActivateFile("sg_game_activate");

		}
		
	}
	/// <summary>
	/// On success, logs the charge and calls TempRunInfo.ReceivRetrun with a fixed product id and
	/// true.
	/// </summary>
	public void emptionResult(int type,int status, object callbackArg){
		if(status==0){
			
		string backNow2="sg_charge_e_"+PluginInterface.GetNetworkType();
			if(PluginInterface.GetNetSignal()!=0){	
						
				WeiboBoard.SaveUserAction(new SAVE_USER_ACTION_CALLBACK(saveUserAction),backNow2,0);	
			}else{					
				saveUserAction(-1,backNow2,JalriTo.Utils.Util.currentTimeMillis().ToString());	
			}
			TempRunInfo.ReceivRetrun("com.jalritohd.sanguo.coins3000",true);
		}	
	}
	
	/// <summary>
	/// 点击其他位置取消提示
	/// </summary>
	public void ClierThisPrompt(){
		// Hero prompts reopen the hero panel before destroying themselves, which needs hero to be
		// set.
		if(PanelType==1){
			UnityEngine.Object.DestroyObject(this.gameObject);
		}else{
			hero.OpenHeroPanelEvent();
			UnityEngine.Object.DestroyObject(this.gameObject);
		}
	}
}
