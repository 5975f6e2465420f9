/*
 * Runs a sliding hero picker: a panel holds nine hero cells spaced 640 units apart. playName, the
 * panel's x position and the info card are kept in step by UpdatePlayerType, the arrow handlers
 * and Update. An arrow click only arms a slide. Update then moves the panel 64 units a frame, and
 * after a full cell it switches to the neighbouring hero, snaps to its slot and refreshes the card
 * and arrows. OnClickPassPlayer acts on the shown hero, either selecting it directly or going
 * through gold, activation or fee paths whose callbacks log the result and reopen the hero panel.
 * playheroId carries the chosen hero from OnClickPassPlayer to the SellSceneLock callback.
 */
using UnityEngine;
using System.Collections.Generic;
using JalriTo.Board;

public class SelectePlayer3DSence : MonoBehaviour {
	public GameObject playPanel;
	/// <summary>
	/// Panel x of the shown hero. The slots are guanyu 0, zhangfei -640, zhaoyun -1280, lvbu -1920,
	/// diaochan -2560, caocao -3200, daqiao -3840, xiaoqiao -4480 and menghuo -5120. During a slide
	/// it holds the in-between position.
	/// </summary>
	public float playNow;
	/// <summary>
	/// True while a slide runs. The arrow clicks and OnClickPassPlayer do nothing until Update
	/// clears it.
	/// </summary>
	private bool isPlaySelecte = false;
	/// <summary>
	/// Distance covered in the current slide, growing by 64 each frame. The slide ends when it
	/// reaches cellPlayOffSet.
	/// </summary>
	private float biuldingPlay;
    private float cellPlayOffSet = 640;
    public string playName;
    public GameObject buttonLeft;
    public GameObject buttonRight;
	/// <summary>
	/// Slide direction: +640 heads toward guanyu, -640 toward menghuo, and 0 means idle. Update
	/// reads only its sign.
	/// </summary>
	private float offSetx;

    public GameObject playerPorsion; 
    /// <summary>
    /// These three lists are indexed in slot order: 0 guanyu, 1 zhangfei, 2 zhaoyun, 3 lvbu, 4
    /// diaochan, 5 caocao, 6 daqiao, 7 xiaoqiao, 8 menghuo. Each needs at least nine entries or the
    /// card update throws.
    /// </summary>
    public List<string> nameList;
    public List<string> playerPorsionList;
    public List<string> playerCondition;

    private GameObject selectGame;
    private selecteHero hero;
    private GameObject proGrme;
    private GameObject itemPanel;
    public GameObject playerPrompt;
    /// <summary>
    /// Set in OnClickPassPlayer and read later by SellSceneLock when the fee result arrives. It is
    /// reset to 0 at the start of each OnClickPassPlayer call.
    /// </summary>
    private int playheroId = 0;

    
	
	void Start () {
        selectGame = GameObject.Find("selectePlayer");
        // The loaded prefab replaces whatever was assigned to playerPrompt in the inspector.
        playerPrompt = (GameObject)Resources.Load("public/android/" + "AndriodUnClockPlayer");
        proGrme = TempRunInfo.AndroidHeroPromptNoMoney;
        // The second change prompt is preferred when it exists. OnClickPassPlayer repeats this
        // choice if itemPanel is still null.
        if (TempRunInfo.AndroidChangeHeroPrompt2 != null)
        {
            itemPanel = TempRunInfo.AndroidChangeHeroPrompt2;
        }
        else
        {
            itemPanel = TempRunInfo.AndroidChangeHeroPrompt;
        }
        hero = (selecteHero)selectGame.GetComponent(typeof(selecteHero));
        // Type 1 puts the panel on the hero stored in TempRunInfo.playerName.
        UpdatePlayerType(1);
       
	}

    /// <summary>
    /// With type 1, reads playName from TempRunInfo and moves playNow and the panel to that hero's
    /// slot; any other type only refreshes the card for the current playName. The card gets status
    /// 3 when the hero's flag is "1", otherwise 2, along with the list texts and a price string.
    /// Only the guanyu and menghuo cases touch the arrows, hiding the left or right one.
    /// </summary>
    public void UpdatePlayerType(int type) {
        if (type == 1) {
            playName = TempRunInfo.playerName.Name;
        }
        
        switch (playName)
        {
            
            case "guanyu":
                if (type == 1) {
                    playNow = 0;
                }
                
                    int playertype1 = 2;
                    // The flag fields don't follow slot order: heroTwo belongs to zhaoyun,
                    // heroThree to zhangfei, heroFour to lvbu and heroFive to diaochan.
                    if (TempRunInfo.hero.heroOne == "1")
                    {
                        playertype1 = 3;
                    }
                    
                NGUITools.SetActive(buttonLeft, false);
                
                playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype1,nameList[0].ToString(), playerPorsionList[0].ToString(), playerCondition[0].ToString(), "1");
                break;
            case "zhangfei":

                int playertype2 = 2;
                if (TempRunInfo.hero.heroThree == "1") {
                    playertype2 = 3;
                }
                if (type == 1)
                {
                    playNow = -640;
                }
                playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype2, nameList[1].ToString(), playerPorsionList[1].ToString(), playerCondition[1].ToString(), "5000");
                break;

            case "zhaoyun":
                int playertype3 = 2;
                if(TempRunInfo.hero.heroTwo == "1"){
                    playertype3 = 3;
                }
                if (type == 1) {
                    playNow = -1280;
                }
                string moneyNum2 = "0";
                playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype3,nameList[2].ToString(), playerPorsionList[2].ToString(), playerCondition[2].ToString(), moneyNum2);
			break;

            case "diaochan":
                int playertype4 = 2;
                if(TempRunInfo.hero.heroFive == "1"){
                    playertype4 = 3;
                }
                string moneyNum = "0";
                if (type == 1) {
                    playNow = -2560;
                }
                playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype4, nameList[4].ToString(), playerPorsionList[4].ToString(), playerCondition[4].ToString(), moneyNum);
			break;
            
            case "lvbu":
                int playertype5 = 2;
                if (TempRunInfo.hero.heroFour == "1")
                {
                    playertype5 = 3;
                }
                if (type == 1) {
                    playNow = -1920;
                }
			playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype5,nameList[3].ToString(), playerPorsionList[3].ToString(), playerCondition[3].ToString(), "8000");
			break;
			
			
			case "caocao":
                int playertype6 = 2;
                if (TempRunInfo.hero.heroSix == "1")
                {
                    playertype6 = 3;
                }
            
             if (type == 1) {
                    playNow = -3200;
                }
			playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype6,nameList[5].ToString(), playerPorsionList[5].ToString(), playerCondition[5].ToString(), "8000");
			
			break;

            
             case "daqiao":
                int playertype7 = 2;
                if (TempRunInfo.hero.heroSeven == "1")
                {
                    playertype7 = 3;
                }
                string moneyNum3 = "0";
                
             if (type == 1) {
                    playNow = -3840;
                }
			playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype7, nameList[6].ToString(), playerPorsionList[6].ToString(), playerCondition[6].ToString(), moneyNum3);
			
			break;
			
			 case "xiaoqiao":
                int playertype8 = 2;
                if (TempRunInfo.hero.heroEight == "1")
                {
                    playertype8 = 3;
                }
                
                string moneyNum8 = "0";
             if (type == 1) {
                    playNow = -4480;
                }
                playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype8, nameList[7].ToString(), playerPorsionList[7].ToString(), playerCondition[7].ToString(), moneyNum8);
			break;
			
			 case "menghuo":
                int playertype9 = 2;
                if(TempRunInfo.hero.heroNine == "1"){
                    playertype9 = 3;
                }
            
             if (type == 1) {
                    playNow = -5120;
                }
                playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype9, nameList[8].ToString(), playerPorsionList[8].ToString(), playerCondition[8].ToString(), "12000");
                NGUITools.SetActive(buttonRight, false);
			break;
        
        }
        
        // With any other type playNow is left as it is, so the panel does not move.
        if (type == 1) {
           playPanel.transform.localPosition  = new Vector3(playNow, playPanel.transform.localPosition.y, playPanel.transform.localPosition.z);
        }
    
    }

	
	public void OnClickRight() {
		// -5050 lets the click through from every slot except menghuo at -5120. A negative offSetx
		// makes Update slide toward more negative x.
		if (!isPlaySelecte && playNow > -5050) {
			offSetx = - cellPlayOffSet;
			isPlaySelecte = true;
		}
	}
	
	
	public void OnClickLeft() {
		// -450 blocks only guanyu at slot 0, where sliding further left would leave the cells.
		if (!isPlaySelecte && playNow < -450) {
			offSetx = cellPlayOffSet;
			isPlaySelecte = true;
		}
	}
	
	/// <summary>
	/// Each slide frame moves the panel 64 units, so one 640-unit cell takes ten frames whatever
	/// the frame time. When biuldingPlay reaches 640, the switch maps the old hero to its
	/// neighbour, sets the exact slot x, updates the card and arrows, and clears the slide state.
	/// </summary>
	void Update () {
	     if(isPlaySelecte) {
			// Starts at 2 every frame. The matching case raises it to 3 when the target hero's
			// flag is "1".
			int playertype = 2;
			 if (offSetx > 0) {
				// A positive offSetx slides toward guanyu. For example, from zhaoyun at -1280, ten
				// steps reach -640 and the switch picks zhangfei.
				playPanel.transform.localPosition  = new Vector3(playNow + 64,playPanel.transform.localPosition.y,playPanel.transform.localPosition.z);
                biuldingPlay = biuldingPlay + 64;
                playNow = playNow + 64;
				if (biuldingPlay >= cellPlayOffSet) {
					// There is no guanyu case because OnClickLeft never starts a left slide from
					// slot 0.
					switch(playName) {
						case "zhangfei":
							playName = "guanyu";
                            playNow = 0;
                            if (TempRunInfo.hero.heroOne == "1") {
                                playertype = 3;                            
                            }
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[0].ToString(), playerPorsionList[0].ToString(), playerCondition[0].ToString(), "1");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, false);
						break;
						
						
						case "zhaoyun":
							playName = "zhangfei";
                            
                             if (TempRunInfo.hero.heroThree == "1") {
                                playertype = 3;
                            }
							playNow = -640;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[1].ToString(), playerPorsionList[1].ToString(), playerCondition[1].ToString(), "5000");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						case "diaochan":
							playName = "lvbu";
                            
                             if (TempRunInfo.hero.heroFour == "1") {
                                playertype = 3;                           
                            }
							playNow = -1920;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[3].ToString(), playerPorsionList[3].ToString(), playerCondition[3].ToString(), "8000");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						case "lvbu":
							playName = "zhaoyun";
                             if (TempRunInfo.hero.heroTwo == "1") {
                                playertype = 3;
                            }
							playNow = -1280;
                            string moneyNum2 = "0";
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[2].ToString(), playerPorsionList[2].ToString(), playerCondition[2].ToString(), moneyNum2);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						
                        case "caocao":
                            
                            if (TempRunInfo.hero.heroFive == "1")
                            {
                                playertype = 3;                                
                            }
							playNow = -2560;
                            string moneyNum = "0";
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[4].ToString(), playerPorsionList[4].ToString(), playerCondition[4].ToString(), moneyNum);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
							// This case sets playName after the card update rather than before;
							// the outcome is the same.
							playName = "diaochan";
						break;
						
						
						case "daqiao":
							playName = "caocao";
                            
                            if (TempRunInfo.hero.heroSix == "1")
                            {
                                playertype = 3;
                            }
                            playNow = -3200;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[5].ToString(), playerPorsionList[5].ToString(), playerCondition[5].ToString(), "8000");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						case "xiaoqiao":
							playName = "daqiao";
                            
                            if (TempRunInfo.hero.heroSeven == "1")
                            {
                                playertype = 3;
                            }
							playNow = -3840;
                            string moneyNum3 = "0";
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[6].ToString(), playerPorsionList[6].ToString(), playerCondition[6].ToString(), moneyNum3);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						case "menghuo":
							playName = "xiaoqiao";
                            
                            if (TempRunInfo.hero.heroEight == "1")
                            {
                                playertype = 3;
                            }
							playNow = -4480;
                            
                            string moneyNum8 = "0";
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[7].ToString(), playerPorsionList[7].ToString(), playerCondition[7].ToString(), moneyNum8);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
					}
					// Reapplies the slot x chosen by the switch so the panel ends exactly on the
					// cell.
					playPanel.transform.localPosition  = new Vector3(playNow,playPanel.transform.localPosition.y,playPanel.transform.localPosition.z);
					biuldingPlay = 0;
					offSetx = 0;
					isPlaySelecte = false;
				}
			} else if (offSetx < 0) {
                // A negative offSetx slides toward menghuo. For example, from guanyu at 0, ten
                // steps reach -640 and the switch picks zhangfei.
                playPanel.transform.localPosition  = new Vector3(playNow - 64,playPanel.transform.localPosition.y,playPanel.transform.localPosition.z);
                biuldingPlay = biuldingPlay + 64;
                playNow = playNow - 64;
				if (biuldingPlay >= cellPlayOffSet) {
					// There is no menghuo case because OnClickRight never starts a right slide
					// from -5120.
					switch(playName) {
						case "guanyu":
							playName = "zhangfei";
                             
                             if (TempRunInfo.hero.heroThree == "1") {
                                playertype = 3;
                            }
							playNow = -640;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[1].ToString(), playerPorsionList[1].ToString(), playerCondition[1].ToString(), "5000");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						case "zhangfei":
							playName = "zhaoyun";
                             
                             if (TempRunInfo.hero.heroTwo == "1") {
                                playertype = 3;
                            }
							playNow = -1280;
                             string moneyNum = "0";
                             playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[2].ToString(), playerPorsionList[2].ToString(), playerCondition[2].ToString(), moneyNum);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						case "zhaoyun":
							playName = "lvbu";
                             
                             if (TempRunInfo.hero.heroFour == "1") {
                                playertype = 3;
                            }
							playNow = -1920;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[3].ToString(), playerPorsionList[3].ToString(), playerCondition[3].ToString(), "8000");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						case "diaochan":
							playName = "caocao";
                             
                             if (TempRunInfo.hero.heroSix == "1") {
                                playertype = 3;
                            }
							playNow = -3200;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[5].ToString(), playerPorsionList[5].ToString(), playerCondition[5].ToString(), "8000");
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						case "lvbu":
							playName = "diaochan";
                             
                             if (TempRunInfo.hero.heroFive == "1") {
                                playertype = 3;
                            }
							playNow = -2560;
                             string moneyNum2 = "0";
                             playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[4].ToString(), playerPorsionList[4].ToString(), playerCondition[4].ToString(), moneyNum2);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						
						case "caocao":
							playName = "daqiao";
                             
                             if (TempRunInfo.hero.heroSeven == "1") {
                                playertype = 3;
                            }
							playNow = -3840;
                             string moneyNum3 = "0";
                             playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[6].ToString(), playerPorsionList[6].ToString(), playerCondition[6].ToString(), moneyNum3);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						
						case "daqiao":
							playName = "xiaoqiao";
                             
                             if (TempRunInfo.hero.heroEight == "1") {
                                playertype = 3;
                            }
							playNow = -4480;
                             string moneyNum4 = "0";
                             playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[7].ToString(), playerPorsionList[7].ToString(), playerCondition[7].ToString(), moneyNum4);
                            NGUITools.SetActive(buttonRight, true);
                            NGUITools.SetActive(buttonLeft, true);
						break;
						
						case "xiaoqiao":
							playName = "menghuo";
                            if (TempRunInfo.hero.heroNine == "1") {
                                playertype = 3;
                            }
							playNow = -5120;
                            playerPorsion.GetComponent<updatePlayerCondition>().updateText(playertype, nameList[8].ToString(), playerPorsionList[8].ToString(), playerCondition[8].ToString(), "12000");
                            NGUITools.SetActive(buttonRight, false);
                            NGUITools.SetActive(buttonLeft, true);
						break;
					}
					playPanel.transform.localPosition  = new Vector3(playNow,playPanel.transform.localPosition.y,playPanel.transform.localPosition.z);
					biuldingPlay = 0;
					offSetx = 0;
					isPlaySelecte = false;
				}
			}
		}
  }
	
    
    /// <summary>
    /// Used in two ways. When GetNetSignal returns 0 it is called directly with status -1 and the
    /// current time in milliseconds. Otherwise it is passed as the callback to the board's
    /// SaveUserAction. Every logging step in this class follows that pattern.
    /// </summary>
    private void saveUserAction(int status, string userAction, string actionTime) {
        TempRunInfo.SaveUserActionFile(status, userAction, actionTime);
    }

    public void OnClickImgPlayer() {
        // A portrait click does nothing unless the card's isUnLock is set.
        if (playerPorsion.GetComponent<updatePlayerCondition>().isUnLock) {
            OnClickPassPlayer();
        }
    }
	/// <summary>
	/// Acts on the shown hero; it does nothing while a slide runs. The hero panel is closed first.
	/// Several paths reopen it before returning, and the fee paths reopen it in their callbacks.
	/// </summary>
	public void OnClickPassPlayer() {
        // guanyu has no case below, so its id stays 0.
        playheroId = 0;

        if(!isPlaySelecte) {
                hero.CloseHeroPanelEvent();
                // When isUnLock is false the else branch selects the hero at once. When it is
                // true, one of the unlock paths below runs.
                if (playerPorsion.GetComponent<updatePlayerCondition>().isUnLock) {
					int isAction = 2;
                    string moneyNum = playerPorsion.GetComponent<updatePlayerCondition>().moneyNum.text;

                    // isAction 1 marks the heroes whose card price is "0" (zhaoyun, diaochan,
                    // daqiao, xiaoqiao) and sends them to the fee path. The others keep isAction 2
                    // and are paid for with gold.
                    switch(playName) {
                    case "zhangfei":
                        playheroId = 8;
                    break;
                    case "zhaoyun":
                        playheroId = 9;
                        isAction = 1;
                    break;
                    case "diaochan":
                        playheroId = 12;
                         isAction = 1;
                    break;
                    case "lvbu":
                        playheroId = 10;
                    break;
                    case "caocao":
                        playheroId = 11;
                    break;
                    case "daqiao":
                        playheroId = 13;
                        isAction = 1;
                    break;
                    case "xiaoqiao":
                        playheroId= 14;
                         isAction = 1;
                    break;
                    case "menghuo":
                        playheroId= 15;
                    break;
                    }

                    
                    

                    // This test flag cuts off every unlock path: it reopens the panel, shows the
                    // dialog prefab with type 2 and returns.
                    if (TempRunInfo.isSamsungTest) {
                        hero.OpenHeroPanelEvent();
                        GameObject NotRamCord = (GameObject)Resources.Load("public/AndroidNotRamCord");
                        NotRamCord.GetComponent<CloseNoRamCard>().type = 2;
                        NotRamCord.GetComponent<CloseNoRamCard>().init();
                        GameObject temp = (GameObject)GameObject.Instantiate(NotRamCord);
                        return;
                    }

					if (isAction == 1) {
                        // A network type equal to MODO_NOT_RAMCARD gets the same dialog with type
                        // 1 instead of a fee.
                        if (PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD) {
                            hero.OpenHeroPanelEvent();
                             GameObject NotRamCord = (GameObject)Resources.Load("public/AndroidNotRamCord");
                            NotRamCord.GetComponent<CloseNoRamCard>().type = 1;
                            NotRamCord.GetComponent<CloseNoRamCard>().init();
                            GameObject temp = (GameObject)GameObject.Instantiate(NotRamCord);
                            return;
                        }


                        if (TempRunInfo.isGameActivate) {
                            // Network type 0 pays directly. Ids 9, 12, 13 and 14 map to fee codes
                            // 4 to 7 and to their log keys, the attempt is logged, and
                            // SellSceneLock receives the fee result.
                            if(PluginInterface.GetNetworkType() == 0)  {
                                int tempInt = 0;
                                string tempStr = string.Empty;

                                switch (playheroId){
                                case 9:
                                    tempStr = "sg_unlock_hzy";
                                    tempInt = 4;                                
                                    break;
                                case 12:
                                    tempStr = "sg_unlock_hdc";
                                    tempInt = 5;      
                                    break;
                                case 13:
                                    tempStr = "sg_unlock_hdq";
                                    tempInt = 6;   
                                    break;
                                case 14:
                                    tempStr = "sg_unlock_hxq";
                                    tempInt = 7; 
                                    break;
                                }



                                if (PluginInterface.GetNetSignal() != 0) {
                                    JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, tempStr, 0);
                                } else {
                                    saveUserAction(-1, tempStr, JalriTo.Utils.Util.currentTimeMillis().ToString());
                                }

                             
                                PluginInterface.DoFee(tempInt, SellSceneLock, null);
                                return;
                            }

                            
                            // Other network types get the unlock prompt with this hero's id and
                            // price text.
                            GameObject Fee = (GameObject)GameObject.Instantiate(playerPrompt);
                            Fee.GetComponent<AndriodUnClockScene>().OnCreatePromptPlayer(isAction, playheroId, moneyNum);
                        } else {
                            // If the game is not activated yet, network type 0 starts activation
                            // directly. Other types show the update-version prefab in activation
                            // mode 2.
                            hero.OpenHeroPanelEvent();
                            if(PluginInterface.GetNetworkType() == 0)  {
                                TempRunInfo.gameActivate();
                                return;
                            }

                             GameObject activeAndroid = (GameObject)Resources.Load("public/UpdateVersion");
                             activeAndroid.GetComponent<UpdateVersionScripte>().panelType = 2;
                            int type = 2;
                            activeAndroid.GetComponent<UpdateVersionScripte>().androidGameActivate(type);
                            GameObject tempUpdateVersion = (GameObject)GameObject.Instantiate(activeAndroid);
                        }
						return;
						
					}
					
                    // Both values go through int.Parse, so GoldMass and the card's price text must
                    // be plain integers or this throws. For example, 6000 gold against "5000"
                    // opens the prompt with PanelType 2.
                    if(int.Parse(TempRunInfo.scoring.GoldMass) >= int.Parse(moneyNum)) {
                        GameObject AndriodPlayerPrompt = (GameObject)GameObject.Instantiate(playerPrompt);
                        AndriodPlayerPrompt.GetComponent<AndriodUnClockScene>().PanelType = 2;
                        AndriodPlayerPrompt.GetComponent<AndriodUnClockScene>().OnCreatePromptPlayer(isAction, playheroId, moneyNum);
                            return;
					}  else {
                         // With this flag set, too little gold leads to fees. If the game is not
                         // activated, the activation fee runs first (code 9, result to
                         // GameActivateResule). Otherwise fee code 8 runs with emptionResult, and
                         // the charge is logged after DoFee returns.
                         if(TempRunInfo.CMCC_CLOSE_WEIBO) {
                            hero.OpenHeroPanelEvent();
                            if (!TempRunInfo.isGameActivate) {
                                string steteValue = "sg_game_activate_" + PluginInterface.GetNetworkType();
                                if (PluginInterface.GetNetSignal() != 0) {
                                    JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, steteValue, 0);
                                } else {
                                    saveUserAction(-1, steteValue, JalriTo.Utils.Util.currentTimeMillis().ToString());
                                }
                                PluginInterface.DoFee(9, GameActivateResule, null);
                                return;
                             } 

                            PluginInterface.DoFee(8, emptionResult, null);                         
                            string temp = "sg_charge_" + PluginInterface.GetNetworkType();
                            if (PluginInterface.GetNetSignal() != 0) {
                                JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, temp, 0);
                            } else {
                                saveUserAction(-1, temp, JalriTo.Utils.Util.currentTimeMillis().ToString());
                            }

                             return;
                        }

						// Without the flag, the not-enough-gold prompt opens and becomes the
						// current command object. The change panel receives the hero id, the
						// parsed price and mode 3.
						NGUITools.SetActive(proGrme, true);
						TempRunInfo.CurrentCommanndObject = proGrme;
                        if (itemPanel == null) {
                            if (TempRunInfo.AndroidChangeHeroPrompt2 != null) {
                                itemPanel = TempRunInfo.AndroidChangeHeroPrompt2;
                            } else {
                                itemPanel = TempRunInfo.AndroidChangeHeroPrompt;
                            }
                        }

                        itemPanel.GetComponent<ClosePromptScripte>().UpdateChangePanel(playheroId, int.Parse(moneyNum), 3);
						return;
					}
					
				} else {
                    // This is the not-isUnLock case: the hero is chosen by name, and the hero
                    // panel is reopened and refreshed through cellBackeHeroPanel.
                    TempRunInfo.UpdateChangeHero(playName);
                    hero.OpenHeroPanelEvent();
                    hero.cellBackeHeroPanel();
				}
				
				
			}
	}

    /// <summary>
    /// Result of the activation fee. Status 0 counts as success: it logs the _e_ key and saves the
    /// activation file. Any other status does nothing, and the panel was already reopened before
    /// the fee started.
    /// </summary>
    public void GameActivateResule(int type, int status, object callbackArg) {
        if(status == 0) {
            string steteValue = "sg_game_activate_e_" + PluginInterface.GetNetworkType();
            if (PluginInterface.GetNetSignal() != 0) {
                JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, steteValue, 0);
            } else {
                saveUserAction(-1, steteValue, JalriTo.Utils.Util.currentTimeMillis().ToString());
            }
            TempRunInfo.saveActivateFile("sg_game_activate");

        } 
    }

    /// <summary>
    /// Reopens the panel for every result. On status 0 it logs the charge and passes a fixed
    /// product id to ReceivRetrun with true.
    /// </summary>
    public void emptionResult(int type, int status, object callbackArg) {
        hero.OpenHeroPanelEvent();
        if(status == 0) {
            string steteValue = "sg_charge_e_" + PluginInterface.GetNetworkType();
            if (PluginInterface.GetNetSignal() != 0) {
                JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, steteValue, 0);
            } else {
                saveUserAction(-1, steteValue, JalriTo.Utils.Util.currentTimeMillis().ToString());
            }
            TempRunInfo.ReceivRetrun("com.prinoto.sanguo.coins3000", true);
        } 
    }

    /// <summary>
    /// Result of the hero unlock fee; it relies on playheroId still holding the id set by
    /// OnClickPassPlayer. On status 0 it picks the save key and log key for ids 9, 12, 13 and 14,
    /// then writes "1" under the save key. It then logs, records the purchase through
    /// UpdateBuyPorpShop and refreshes the heroes. The panel is reopened whatever the status.
    /// </summary>
    public void SellSceneLock(int type, int status, object callbackArg) {
        
         if(status == 0) {
             string tempStr = string.Empty;
             string steteValue = string.Empty;
         switch(playheroId) {
                 case 9:
                 steteValue = "sg_unlock_hzy_e";    
                 tempStr = "sg_unlock_hzy";    
                 break;
                 case 12:
                 steteValue = "sg_unlock_hdc_e";    
                 tempStr = "sg_unlock_hdc"; 
                 break;
                 case 13:
                 steteValue = "sg_unlock_hdq_e";  
                 tempStr = "sg_unlock_hdq";   
                 break;
                 case 14:
                 steteValue = "sg_unlock_hxq_e";   
                 tempStr = "sg_unlock_hxq";  
                 break;
                 } 
            
            string tempkey = "1";
            string key = tempStr;
            // The save key is the same string that OnClickPassPlayer logged before starting the
            // fee.
            PluginInterface.WriteSDCardFile(key, tempkey);


                    
                if (PluginInterface.GetNetSignal() != 0) {
                   JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, steteValue, 0);
                } else {
                   saveUserAction(-1, steteValue, JalriTo.Utils.Util.currentTimeMillis().ToString());
                }
                    
            TempRunInfo.UpdateBuyPorpShop(playheroId, 0);
            hero.OnclickUpdateHero();
                
            } 
        
        hero.OpenHeroPanelEvent(); 
                    
     }

	
	
}
