/*
 * Runs one modal panel whose behaviour depends on panelType: with 1 it shows a version message and
 * either opens URL_STR or, on back, quits or closes; with 2 and 3 it starts a charge through
 * PluginInterface.DoFee and handles the result in SellSceneLock. Logged actions go through
 * WeiboBoard with saveUserAction as callback when there is a network signal, and straight to
 * saveUserAction with status -1 otherwise. For type 3 the panel tells the csTempleRun on
 * "prefab_TempleRun" whether the player is reborn, then destroys itself.
 */
using UnityEngine;

public class UpdateVersionScripte : MonoBehaviour
{
    public int panelType=1;
    public string gameDemoStr=string.Empty;
    public string demoStrTwo=string.Empty;
    public string newVersion=string.Empty;
    public string Resurrection=string.Empty;
    public GameObject iosButton;
    public GameObject uiParmptPanel;
    public UILabel statusLabel;
    /// <summary>
    /// Seconds left before a type 3 panel declines on its own while TempRunInfo.CMCC_CLOSE_WEIBO is
    /// set; Update counts it down.
    /// </summary>
    private float CMCC_CLICK_TIME=2;
    /// <summary>
    /// Set by onClickCMCC_backLife so that the auto-decline countdown stops once the player has
    /// chosen to buy.
    /// </summary>
    private bool CMCC_CLICK_CON=false;
	public string URL_STR;
	void Start () {
        // Registered globally so other code can reach the open panel; OnClickGoBack clears it on a
        // non-forced close.
        TempRunInfo.updateVersionPanel = this.gameObject;
        if (panelType == 1)
        {
            if(iosButton.active) NGUITools.SetActive(iosButton, false);
            statusLabel.text = newVersion;
        }
	}
	
    void Update()
    {
        // Example: with the flag set and nothing clicked, after about 2 seconds of frames the run
        // is told not to rebirth and the panel removes itself.
        if (TempRunInfo.CMCC_CLOSE_WEIBO && panelType == 3) { 
            if(CMCC_CLICK_CON==false){
                CMCC_CLICK_TIME-=Time.deltaTime;
                if (CMCC_CLICK_TIME <= 0)
                {
                    csTempleRun newCsTemp = (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
                    newCsTemp.isPlayGameControl = false;
                    newCsTemp.AndroidUseBeReborn(false);
                    DestroyObject(this.gameObject);
                }
            }
        }
    }
    #region android buttonClick
    /// <summary>
    /// Sets the label for the given type and logs an action; types 1 and 2 log "sg_game_activate_"
    /// plus the network type, and any other value logs the resurrection name.
    /// </summary>
    public void androidGameActivate(int type)
    {
        string actionName = string.Empty;
        actionName = "sg_game_activate_" + PluginInterface.GetNetworkType();
        if (type == 1)
        {
            statusLabel.text = gameDemoStr;
            if ((PluginInterface.GetNetSignal() != 0))
            {
                JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, actionName, 0);
            }
            else
            {
                // Without a network signal the action is stored locally with status -1 and the
                // current time in milliseconds as text.
                saveUserAction(-1, actionName, string.Format("{0}", JalriTo.Utils.Util.currentTimeMillis()));
            }
        }
        else if (type == 2)
        {
            if ((PluginInterface.GetNetSignal() != 0))
            {
                JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, actionName, 0);
            }
            else
            {
                saveUserAction(-1, actionName, string.Format("{0}", JalriTo.Utils.Util.currentTimeMillis()));
            }
            statusLabel.text = demoStrTwo + gameDemoStr;
        }
        else
        {
            statusLabel.text = Resurrection;
            actionName = "sg_game_resurrection_play_" + PluginInterface.GetNetworkType();
            if ((PluginInterface.GetNetSignal() != 0))
            {
                JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, actionName, 0);
            }
            else
            {
                saveUserAction(-1, actionName, string.Format("{0}", JalriTo.Utils.Util.currentTimeMillis()));
            }
        }
    }


	/// <summary>
	/// Serves as the callback for WeiboBoard.SaveUserAction and as the offline path, so every
	/// logged action ends in TempRunInfo.SaveUserActionFile.
	/// </summary>
	public void saveUserAction(int status, string userAction, string actionTime) {
		TempRunInfo.SaveUserActionFile(status,userAction,actionTime);
    }

    public void androidCallBackClick()
    {
        OnClickGoBack();
    }
    #endregion

    
	/// <summary>
	/// Type 3 declines the rebirth and resets Time.timeScale to 1 before the panel is destroyed.
	/// </summary>
	public void OnClickGoBack (){
        if (panelType == 1)
        {
            // With TempRunInfo.isforceVersion set, going back quits the application instead of
            // closing the panel.
            if (TempRunInfo.isforceVersion)
            {
                Application.Quit();
            }
            else
            {
                TempRunInfo.updateVersionPanel = null;
                DestroyObject(this.gameObject);
            }
        }
        else if (panelType == 2)
        {
            DestroyObject(this.gameObject);
        }
        else
        {
            csTempleRun newCsTemp = (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
            newCsTemp.AndroidUseBeReborn(false);
            Time.timeScale = 1;
            DestroyObject(this.gameObject);
        }
	}

    /// <summary>
    /// Result callback of DoFee, where status 0 counts as success. For type 2, success logs the
    /// "_e_" activation action and saves the activation file. For other types, success rebirths the
    /// run and failure declines it, and both turn off isPlayGameControl.
    /// </summary>
    public void SellSceneLock(int type, int status, object callbackArg) {
        if (panelType == 2)
        {
            if (status == 0)
            {
                string actionName = string.Empty;
                actionName = "sg_game_activate_e_" + PluginInterface.GetNetworkType();
                if ((PluginInterface.GetNetSignal() != 0))
                {
                    JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, actionName, 0);
                }
                else
                {
                    saveUserAction(-1, actionName, string.Format("{0}", JalriTo.Utils.Util.currentTimeMillis()));
                }
                TempRunInfo.saveActivateFile("sg_game_activate");
                DestroyObject(this.gameObject);
            }
            else
            {
                DestroyObject(this.gameObject);
            }
        }
        else {
            csTempleRun newCsTemp = (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
            if (status == 0)
            {
                newCsTemp.isPlayGameControl = false;
                newCsTemp.AndroidUseBeReborn(true);
                string actionName = string.Empty;
                actionName = "sg_game_resurrection_play_e_" + PluginInterface.GetNetworkType();
                if ((PluginInterface.GetNetSignal() != 0))
                {
                    JalriTo.Board.WeiboBoard.SaveUserAction(saveUserAction, actionName, 0);
                }
                else
                {
                    saveUserAction(-1, actionName, string.Format("{0}", JalriTo.Utils.Util.currentTimeMillis()));
                }
                
                DestroyObject(this.gameObject);
            }
            else
            {
                newCsTemp.isPlayGameControl = false;
                newCsTemp.AndroidUseBeReborn(false);
                DestroyObject(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Type 1 opens URL_STR when it is set; types 2 and 3 start the charge with code 9 or 10 and
    /// wait for SellSceneLock; other values do nothing.
    /// </summary>
    public void OnClickUpdateOpen() {



        if (panelType == 1)
        {
            
            if (URL_STR != null)
            {
                
                Application.OpenURL(URL_STR);
            }

        }
        else if (panelType == 2)
        {
            PluginInterface.DoFee(9, SellSceneLock, null);
        }
        else if (panelType == 3)
        {
            PluginInterface.DoFee(10, SellSceneLock, null);
        } 
    }
    /// <summary>
    /// Forces the panel to type 3 whatever it was, so the DoFee result is handled as a rebirth
    /// purchase.
    /// </summary>
    public void onClickCMCC_backLife()
    {
        panelType = 3;
        CMCC_CLICK_CON = true;
        PluginInterface.DoFee(10, SellSceneLock, null);
    }

    public void OnClickIosButton() {
        NGUITools.SetActive(uiParmptPanel, true);
        NGUITools.SetActive(iosButton, false);
    }
}
