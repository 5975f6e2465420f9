/*
 * Drives one hero slot on a hero selection screen. changeTargetHero fills in the slot's sprite,
 * price label and button state for a slot id and an open or locked flag, and updataClick marks the
 * slot as clicked. While the shared selecteHero component reports that a hero is being selected,
 * Update consumes that click. If the slot shows the current hero, it hands control back to the
 * hero panel. Otherwise it maps the slot id to a hero id and routes the purchase to a test notice,
 * a paid unlock through PluginInterface.DoFee, an activation step, a gold-price prompt or a
 * not-enough-gold panel. The fee callbacks log the action through saveUserAction and record the
 * result in TempRunInfo.
 */
using UnityEngine;

public class cakePointChangeHero : MonoBehaviour
{
	public UILabel heroName;//英雄的价钱
	public UISprite heroImg;//英雄图片
	public GameObject redPort;
	GameObject selectGame;
	selecteHero hero;
	UIImageButton sendButton;
	/// <summary>
	/// Set by updataClick and read by Update, so a click is handled on the next frame instead of
	/// inside the button handler.
	/// </summary>
	bool clickDate=false;
	bool changeOver;
	public GameObject playerPrompt;
	public string wenhao;
	public UILabel guanyu;
	public UILabel zhaoyun;
	public UILabel zhangfei;
	public UILabel xiaoqiao;
	public UILabel lvbu;
	public UILabel menghuo;
	public UILabel caocao;
	public UILabel daqiao;
	public UILabel diaochan;
	GameObject proGrme;
	GameObject itemPanel;

	public UISprite miniMoney;//英雄的钱币
	/// <summary>
	/// Only changeTargetHero sets this, to true, and only for locked slots 2, 5, 7 and 8; Update
	/// then uses purchase type 1 instead of 2.
	/// </summary>
	bool isRMBsellPlayer=false;//是否是人民币出售的英雄
	/// <summary>
	/// Slot id from the last changeTargetHero call; Update maps it to playheroId.
	/// </summary>
	int heroNameId;
	/// <summary>
	/// Hero id passed to the prompts, fee keys and shop update; slot 1, or any id outside 2 to 9,
	/// leaves the previous value in place.
	/// </summary>
	int playheroId;
	// Use this for initialization
	void Start () {
		selectGame=GameObject.Find("selectePlayer");
		playerPrompt = (GameObject)Resources.Load("public/android/AndriodUnClockPlayer");
		proGrme = TempRunInfo.AndroidHeroPromptNoMoney;
		
		// Prefers the second change-hero prompt when it exists; itemPanel is used only for its
		// ClosePromptScripte in the not-enough-gold path.
		if (TempRunInfo.AndroidChangeHeroPrompt2 != null) {
			itemPanel = TempRunInfo.AndroidChangeHeroPrompt2;
		} else
			itemPanel = TempRunInfo.AndroidChangeHeroPrompt;

		// Start expects an object named selectePlayer with a selecteHero component, and every
		// other method dereferences hero.
		hero=(selecteHero)selectGame.GetComponent(typeof(selecteHero));
		sendButton=(UIImageButton)transform.GetComponent(typeof(UIImageButton));
		changeOver=hero.changeSee;
	
	}
	
	// Update is called once per frame
	void Update () {
		changeOver=hero.changeSee;
		changeOver=true;
		if (hero.isSelecteHero && changeOver) {
			string name=TempRunInfo.playerName.Name.ToString();
			// The slot already shows the player's current hero, so the red marker is shown and a
			// click hands back to the hero panel instead of buying.
			if(name==heroImg.spriteName){
				redPort.SetActive(true);
				if(clickDate==true){
					hero.cellBackeHeroPanel();	
				}
			}else{
				if(clickDate==true){
					hero.CloseHeroPanelEvent();
					// Type 2 is for gold-priced heroes and 1 for slots set up as money-sold
					// heroes; the value is forwarded to OnCreatePromptPlayer.
					int type=2;
					if(isRMBsellPlayer==true)
						type=1;
					// Slot ids are not hero ids, e.g. slot 2 becomes hero 9 and slot 3 becomes
					// hero 8.
					switch(heroNameId){
					case 2:
						playheroId=9;
						break;
					case 3:
						playheroId=8;
						break;
					case 4:
						playheroId=10;
						break;
					case 5:
						playheroId=12;
						break;
					case 6:
						playheroId=11;
						break;
					case 7:
						playheroId=13;
						break;
					case 8:
						playheroId=14;
						break;
					case 9:
						playheroId=15;
						break;
					default:
						break;
					}
					// Test mode shows a notice panel with type 2 and skips any purchase.
					if(TempRunInfo.isSamsungTest){
						// Fields are set on the loaded prefab before Instantiate, so the new copy
						// starts with these values; the other notice and update panels follow the
						// same pattern.
						GameObject go=(GameObject)Resources.Load("public/AndroidNotRamCord");
						go.GetComponent<CloseNoRamCard>().type = 2;
						go.GetComponent<CloseNoRamCard>().init();
						GameObject gamePanel=(GameObject)Instantiate(go);
						redPort.SetActive(false);
						clickDate=false;
					}else if(type==1){
						if(PluginInterface.GetNetworkType()==TempRunInfo.MODO_NOT_RAMCARD){
							GameObject go=(GameObject)Resources.Load("public/AndroidNotRamCord");
							go.GetComponent<CloseNoRamCard>().type = 1;
							go.GetComponent<CloseNoRamCard>().init();
							GameObject gamePanel=(GameObject)Instantiate(go);
							redPort.SetActive(false);
							clickDate=false;
						}else if(TempRunInfo.isGameActivate){
							// Network type 0 charges through DoFee directly. Example: slot 2 gives
							// hero 9, so fee key 4 and action key sg_unlock_hzy; a hero id other
							// than 9, 12, 13 or 14 leaves fee key 0.
							if(PluginInterface.GetNetworkType()==0){
								int feeKey = 0 ;
								string weiboKey = string.Empty;
								switch(playheroId){
								case 9:
									weiboKey = "sg_unlock_hzy";
									feeKey = 4 ;
									break;
								case 12:
									weiboKey = "sg_unlock_hdc";
									feeKey = 5 ;
									break;
								case 13:
									weiboKey = "sg_unlock_hdq";
									feeKey = 6 ;
									break;
								case 14:
									weiboKey = "sg_unlock_hxq";
									feeKey = 7 ;
									break;
								}

								// With a signal, the action goes to WeiboBoard with saveUserAction
								// as the callback; without one, it is saved locally with status -1
								// and the current time in milliseconds. Each logging step below
								// repeats this pattern.
								if(PluginInterface.GetNetSignal()!=0){
									JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserAction), weiboKey, 0);
								}else{
									saveUserAction(-1, weiboKey, JalriTo.Utils.Util.currentTimeMillis().ToString());
								}
								PluginInterface.DoFee(feeKey, SellSceneLock, null);
								// The outcome arrives later in SellSceneLock; this return, like
								// the other early returns below, skips the reset of clickDate and
								// redPort at the end of the branch.
								return;
							}else{
								GameObject go=(GameObject)Instantiate(playerPrompt);
								AndriodUnClockScene un=go.GetComponent<AndriodUnClockScene>();
								un.OnCreatePromptPlayer(type,playheroId,heroName.text);
							}
						}else{
							// Not activated: the hero panel is reopened and activation starts,
							// directly on network type 0 or otherwise through the UpdateVersion
							// panel with panel type 2 and argument 2.
							hero.OpenHeroPanelEvent();
							if(PluginInterface.GetNetworkType()==0){
								TempRunInfo.gameActivate();
								return;
							}else{
								UnityEngine.GameObject go=(UnityEngine.GameObject)Resources.Load("public/UpdateVersion");
								go.GetComponent<UpdateVersionScripte>().panelType=2;
								int dataTime=2;
								go.GetComponent<UpdateVersionScripte>().androidGameActivate(dataTime);
								UnityEngine.GameObject gamePanel=(UnityEngine.GameObject)Instantiate(go);
							}
						}
					}else{
						// Both texts must be plain integers, as with the 5000, 8000 or 12000 set
						// for a locked gold slot, since int.Parse throws otherwise. Example: 6000
						// gold against a price of 5000 opens the unlock prompt.
						if(int.Parse(TempRunInfo.scoring.GoldMass)>=int.Parse(heroName.text)){
							GameObject go=(GameObject)Instantiate(playerPrompt);
							AndriodUnClockScene un=go.GetComponent<AndriodUnClockScene>();
							un.OnCreatePromptPlayer(type,playheroId,heroName.text);
						}else{
							// Not enough gold: with CMCC_CLOSE_WEIBO set, an unactivated game is
							// charged fee 9 for activation and an activated one fee 8, each with
							// its own callback; otherwise the not-enough-money panel is filled
							// with this hero, its price and mode 3.
							if (TempRunInfo.CMCC_CLOSE_WEIBO) {
								if(!TempRunInfo.isGameActivate){
									string weiboKey = "sg_game_activate_"+PluginInterface.GetNetworkType();
									if(PluginInterface.GetNetSignal()!=0){
										JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserAction), weiboKey, 0);
									}else{
										saveUserAction(-1, weiboKey, JalriTo.Utils.Util.currentTimeMillis().ToString());
									}
									PluginInterface.DoFee(9,GameActivateResule, null);
								}else{
									PluginInterface.DoFee(8,emptionResult, null);
									string weiboKey = "sg_charge_"+PluginInterface.GetNetworkType();
									if(PluginInterface.GetNetSignal()!=0){
										JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserAction), weiboKey, 0); 
									}else{
										saveUserAction(-1, weiboKey, JalriTo.Utils.Util.currentTimeMillis().ToString());
									}
								}
								return;

							} else {
								NGUITools.SetActive(proGrme,true);
								TempRunInfo.CurrentCommanndObject = proGrme;
								itemPanel.GetComponent<ClosePromptScripte>().UpdateChangePanel(playheroId,int.Parse(heroName.text),3);
							}
						}
					}
					// Reached only by paths that do not return early; clears the pending click and
					// hides the marker.
					clickDate=false;
					redPort.SetActive(false);
				}
				
			}
		}
	}

	/// <summary>
	/// DoFee callback for fee 9; only status 0 logs the completed activation and stores the
	/// activation file.
	/// </summary>
	public void GameActivateResule(int type,int status,object callbackArg){
		if (status == 0) {
			string weiboKey = "sg_game_activate_e_"+PluginInterface.GetNetworkType();
			if(PluginInterface.GetNetSignal()!=0){
				JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserAction), weiboKey, 0);
			}else{
				saveUserAction(-1, weiboKey, JalriTo.Utils.Util.currentTimeMillis().ToString());
			}
			TempRunInfo.saveActivateFile ("sg_game_activate");
		}
	}

	/// <summary>
	/// DoFee callback for fee 8; only status 0 logs the charge and passes the fixed product id to
	/// ReceivRetrun.
	/// </summary>
	public void emptionResult(int type,int status,object callbackArg){
		if (status == 0) {
			string weiboKey = "sg_charge_e_"+PluginInterface.GetNetworkType();
			if(PluginInterface.GetNetSignal()!=0){
				JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserAction), weiboKey, 0);
			}else{
				saveUserAction(-1, weiboKey, JalriTo.Utils.Util.currentTimeMillis().ToString());
			}
			TempRunInfo.ReceivRetrun ("com.prinoto.sanguo.coins3000",true);
		}
	}

	/// <summary>
	/// DoFee callback for hero unlocks. On status 0 it maps playheroId to a file key and a log key
	/// with an _e suffix, writes 1 to that SD-card file, updates the shop entry and refreshes the
	/// hero list. The hero panel is reopened whatever the status.
	/// </summary>
	public void SellSceneLock(int type,int status,object callbackArg){
		if(status == 0){
			string key = string.Empty;
			string weiboKey = string.Empty;
			switch(playheroId){
			case 9:
				weiboKey = "sg_unlock_hzy_e";
				key = "sg_unlock_hzy";
				break;
			case 12:
				weiboKey = "sg_unlock_hdc_e";
				key = "sg_unlock_hdc";
				break;
			case 13:
				weiboKey = "sg_unlock_hdq_e";
				key = "sg_unlock_hdq";
				break;
			case 14:
				weiboKey = "sg_unlock_hxq_e";
				key = "sg_unlock_hxq";
				break;
			}
			string str = "1";
			string fileName = key;
			PluginInterface.WriteSDCardFile (fileName, str);
			if(PluginInterface.GetNetSignal()!=0){
				JalriTo.Board.WeiboBoard.SaveUserAction(new JalriTo.Board.SAVE_USER_ACTION_CALLBACK(saveUserAction), weiboKey, 0);
			}else{
				saveUserAction(-1, weiboKey, JalriTo.Utils.Util.currentTimeMillis().ToString());
			}
			
			TempRunInfo.UpdateBuyPorpShop(playheroId,0);
			
			hero.OnclickUpdateHero();
		}
		hero.OpenHeroPanelEvent();
	}

	/// <summary>
	/// Serves as the WeiboBoard callback and as the offline fallback; either way the action is
	/// written through TempRunInfo.SaveUserActionFile.
	/// </summary>
	private void saveUserAction(int status, string userAction, string actionTime){
		TempRunInfo.SaveUserActionFile ( status, userAction, actionTime);
	}
	
	/// <summary>
	/// Clears the pending click and hero.changeSee before redrawing. Locked slots use the sprite
	/// name with a suo suffix and disable UIButtonMessage. Locked gold slots 3, 4, 6 and 9 show a
	/// fixed price with the coin icon visible and the label at x 6.6. Locked money slots 2, 5, 7
	/// and 8 show moneyCell followed by 2.00. Slot 1 changes only the image and label.
	/// </summary>
	public void changeTargetHero(int heroId,bool isOpen){
		string key=TempRunInfo.playerName.Name.ToString();
		hero.changeSee=false;

		heroNameId=heroId;
		clickDate=false;
		switch (heroId) {
		case 1:
			if(isOpen){
				heroImg.spriteName="guanyu";
				heroName.text=guanyu.text;
			}else{
				heroImg.spriteName="guanyu";
				heroName.text=wenhao;
			}
			break;
		case 2:
			if(isOpen){
				heroImg.spriteName="zhaoyun";
				heroName.text=zhaoyun.text;
				sendButton.hoverSprite="zhaoyun";
				sendButton.pressedSprite="zhaoyun";
				sendButton.normalSprite="zhaoyun";
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="zhaoyunsuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="zhaoyunsuo";
				sendButton.pressedSprite="zhaoyunsuo";
				sendButton.normalSprite="zhaoyunsuo";
				heroName.text=hero.moneyCell+"2.00";
				isRMBsellPlayer=true;
				GetComponent<UIButtonMessage>().enabled=false;
			}
			break;
		case 3:
			if(isOpen){
				heroImg.spriteName="zhangfei";
				heroName.text=zhangfei.text;
				sendButton.hoverSprite="zhangfei";
				sendButton.pressedSprite="zhangfei";
				sendButton.normalSprite="zhangfei";
				heroName.transform.localPosition=new Vector3(3.1f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=0;
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="zhangfeisuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="zhangfeisuo";
				sendButton.pressedSprite="zhangfeisuo";
				sendButton.normalSprite="zhangfeisuo";
				heroName.text="5000";
				heroName.transform.localPosition=new Vector3(6.6f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=1;
				GetComponent<UIButtonMessage>().enabled=false;
			}
			
			break;
		case 4:
			if(isOpen){
				heroImg.spriteName="lvbu";
				heroName.text=lvbu.text;
				sendButton.hoverSprite="lvbu";
				sendButton.pressedSprite="lvbu";
				sendButton.normalSprite="lvbu";
				heroName.transform.localPosition=new Vector3(3.1f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=0;
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="lvbusuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="lvbusuo";
				sendButton.pressedSprite="lvbusuo";
				sendButton.normalSprite="lvbusuo";
				heroName.text="8000";
				heroName.transform.localPosition=new Vector3(6.6f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=1;
				GetComponent<UIButtonMessage>().enabled=false;
			}

			break;
		case 5:
			if(isOpen){
				heroImg.spriteName="diaochan";
				heroName.text=diaochan.text;
				sendButton.hoverSprite="diaochan";
				sendButton.pressedSprite="diaochan";
				sendButton.normalSprite="diaochan";
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="diaochansuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="diaochansuo";
				sendButton.pressedSprite="diaochansuo";
				sendButton.normalSprite="diaochansuo";
				heroName.text=hero.moneyCell+"2.00";
				isRMBsellPlayer=true;
				GetComponent<UIButtonMessage>().enabled=false;
			}
			break;
		case 6:
			if(isOpen){
				heroImg.spriteName="caocao";
				heroName.text=caocao.text;
				sendButton.hoverSprite="caocao";
				sendButton.pressedSprite="caocao";
				sendButton.normalSprite="caocao";
				heroName.transform.localPosition=new Vector3(3.1f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=0;
				GetComponent<UIButtonMessage>().enabled=true;
				GetComponent<UIImageButton>().enabled=true;
			}else{
				heroImg.spriteName="caocaosuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="caocaosuo";
				sendButton.pressedSprite="caocaosuo";
				sendButton.normalSprite="caocaosuo";
				heroName.text="8000";
				heroName.transform.localPosition=new Vector3(6.6f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=1;
				GetComponent<UIButtonMessage>().enabled=false;
			}
			break;
		case 7:
			if(isOpen){
				heroImg.spriteName="daqiao";
				heroName.text=daqiao.text;
				sendButton.hoverSprite="daqiao";
				sendButton.pressedSprite="daqiao";
				sendButton.normalSprite="daqiao";
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="daqiaosuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="daqiaosuo";
				sendButton.pressedSprite="daqiaosuo";
				sendButton.normalSprite="daqiaosuo";
				heroName.text=hero.moneyCell+"2.00";
				isRMBsellPlayer=true;
				GetComponent<UIButtonMessage>().enabled=false;
			}
			break;
		case 8:
			if(isOpen){
				heroImg.spriteName="xiaoqiao";
				heroName.text=xiaoqiao.text;
				sendButton.hoverSprite="xiaoqiao";
				sendButton.pressedSprite="xiaoqiao";
				sendButton.normalSprite="xiaoqiao";
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="xiaoqiaosuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="xiaoqiaosuo";
				sendButton.pressedSprite="xiaoqiaosuo";
				sendButton.normalSprite="xiaoqiaosuo";
				heroName.text=hero.moneyCell+"2.00";
				isRMBsellPlayer=true;
				GetComponent<UIButtonMessage>().enabled=false;
			}


			break;
		case 9:
			if(isOpen){
				heroImg.spriteName="menghuo";
				heroName.text=menghuo.text;
				sendButton.hoverSprite="menghuo";
				sendButton.pressedSprite="menghuo";
				sendButton.normalSprite="menghuo";
				heroName.transform.localPosition=new Vector3(3.1f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=0;
				GetComponent<UIButtonMessage>().enabled=true;
			}else{
				heroImg.spriteName="menghuosuo";
				heroName.text=wenhao;
				sendButton.hoverSprite="menghuosuo";
				sendButton.pressedSprite="menghuosuo";
				sendButton.normalSprite="menghuosuo";
				heroName.text="12000";
				heroName.transform.localPosition=new Vector3(6.6f,heroName.transform.localPosition.y,heroName.transform.localPosition.z);
				miniMoney.alpha=1;
				GetComponent<UIButtonMessage>().enabled=false;
			}
			break;
		default:
			break;
		}
		// Resizes the sprite to its source size, then shows the red marker only when the sprite
		// name equals the current player's hero name.
		heroImg.MakePixelPerfect();
		if(key==heroImg.spriteName){
			redPort.SetActive(true);
		}else{
			redPort.SetActive(false);
		}
		
	}
	
	
	/// <summary>
	/// Saves this slot's sprite name as the chosen hero and sets changeSee back to true, undoing
	/// what changeTargetHero cleared.
	/// </summary>
	public void updateChangeHero(){
		TempRunInfo.UpdateChangeHero(heroImg.spriteName);
		hero.changeSee=true;
		
	}

	/// <summary>
	/// Only records the click; Update acts on it in a later frame while a hero is being selected.
	/// </summary>
	public void updataClick(){
		clickDate=true;
	}
}
