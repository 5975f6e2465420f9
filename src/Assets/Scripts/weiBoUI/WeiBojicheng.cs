/*
 * Starts a Weibo share when clicked. It may show a test card or error and stop, log in first when
 * needed, or lock the buttons and load scene 8 additively with itself stored in TempRunInfo.
 * OnClickCellBack ends that share: it unlocks the buttons, reports the status to ScoreEndWeiBo,
 * closes the pause sub-panels and destroys the confirmation panel.
 */
using UnityEngine;

public class WeiBojicheng : MonoBehaviour {

    public GameObject Button1, Button2;
	private GameObject ErrorPanel;
	// Use this for initialization
	void Start () {
		// Only the prefab is loaded here; later branches either configure it directly or
		// instantiate a copy.
		ErrorPanel = (GameObject)Resources.Load("public/LineErorr");
	}

    protected void OnClick()
    {
        // In this test mode the click only shows a type 2 card; type and init are set on the
        // loaded prefab before cloning, so the copy starts from those values.
        if (TempRunInfo.isSamsungTest)
        {
            GameObject noRamPrefab = (GameObject)Resources.Load("public/AndroidNotRamCord");
            noRamPrefab.GetComponent<CloseNoRamCard>().type=2;
            noRamPrefab.GetComponent<CloseNoRamCard>().init();
            GameObject tempAndroidCard = (GameObject)UnityEngine.Object.Instantiate(noRamPrefab);
            return;
        }
        // After a share has been sent, the error prefab is set to type 3 and handed to TempRunInfo
        // to build the panel, and the share flag is turned off.
        if (TempRunInfo.DideWeiBoFaSong)
        {
            ErrorPanel.GetComponent<CloseThisErrorLinkPanel>().errorType = 3;
            ErrorPanel.GetComponent<CloseThisErrorLinkPanel>().isCreate = false;
            TempRunInfo.errorWeibo = ErrorPanel;
            TempRunInfo.CreateDatePanel();
            TempRunInfo.setWeiboFenXiang(false);
            return;
        }


        if (JalriTo.Board.WeiboBoard.IsWeiboLogin())
        {

            if ((PluginInterface.GetNetSignal() != 0))
            {
                // Both colliders stay off while the share scene is open, so a second share cannot
                // start; OnClickCellBack re-enables them.
                if (Button1 != null)
                {
                    Button1.GetComponent<BoxCollider>().enabled = false;
                    Button2.GetComponent<BoxCollider>().enabled = false;
                }

                TempRunInfo.OpenWeiBoConfirmationPanel = this;
                TempRunInfo.shareMode = 0;
                TempRunInfo.setWeiboFenXiang(false);

                Application.LoadLevelAdditive(8);
            }
            else
            {
                GameObject newErroPanel = (GameObject)GameObject.Instantiate(ErrorPanel, Vector3.zero, Quaternion.identity);
                newErroPanel.GetComponent<CloseThisErrorLinkPanel>().onCreate();
                Debug.Log("no net signal 4");
            }

        }
        else
        {
            if ((PluginInterface.GetNetSignal() != 0))
            {
                // After a successful login, onWeiboLogin calls OnClick again, so the share
                // continues from the logged-in branch.
                PluginInterface.WeiBoLogin(onWeiboLogin, null);
            }
            else
            {
                GameObject newErroPanel = (GameObject)GameObject.Instantiate(ErrorPanel, Vector3.zero, Quaternion.identity);
                newErroPanel.GetComponent<CloseThisErrorLinkPanel>().onCreate();
                Debug.Log("no net signal 1");
            }
        }
    }

    private void onWeiboLogin(int status, System.Object arg) {
        if (status == 0)
        {
            if (ScoreEndWeiBo.instance != null)
            {
                ScoreEndWeiBo.instance.WeiBoLoginCallBack(true);
            }
            this.OnClick();
        }
    }
	
	public void OnClickCellBack(int stats, System.Object arg) {
 
		if(Button1 != null){
		   Button1.GetComponent<BoxCollider>().enabled = true;
		  Button2.GetComponent<BoxCollider>().enabled = true;
		}
        // A status of -3 skips the ScoreEndWeiBo report; 0 reports success and any other value
        // reports failure.
        if (stats != -3 && ScoreEndWeiBo.instance != null)
        {
            if (stats == 0)
            {

                ScoreEndWeiBo.instance.WeiBoLoginCallBack(true);

            }
            else
            {
                ScoreEndWeiBo.instance.WeiBoLoginCallBack(false);

            }
        }
       

         TempRunInfo.setWeiboFenXiang(true);
         if (TempRunInfo.pause!= null)
         {
             TempRunInfo.pause.CloseButton3();
             TempRunInfo.pause.CloseSunPanel();
         }
        TempRunInfo.OpenWeiBoConfirmationPanel = null;
		Destroy(TempRunInfo.WeiBoConfirmationPanel);
        TempRunInfo.WeiBoConfirmationPanel = null;
        
    }
}
