/*
 * Starts the WeiboBoard login when the bind button is clicked and forwards the result to
 * ScoreEndWeiBo. A test flag shows a separate card instead, and a network signal of zero shows the
 * loaded error panel.
 */
using UnityEngine;

public class ScoreEndWeiBoBind : MonoBehaviour {

    private GameObject ErrorPanel;

 
    //------------------------------------------------------------------------
    void Start()
    {
        ErrorPanel = (GameObject)Resources.Load("public/LineErorr");
    }

    //------------------------------------------------------------------
    // Update is called once per frame
    //------------------------------------------------------------------
    void Update()
    {
    }

    //------------------------------------------------------------------
    void OnClick()
    {
        if (TempRunInfo.isSamsungTest)//三星测试
        {
            // The component's type and init are set on the loaded prefab itself before
            // instantiating it.
            GameObject bindCard = (GameObject)Resources.Load("public/AndroidNotRamCord");
            bindCard.GetComponent<CloseNoRamCard>().type = 2;
            bindCard.GetComponent<CloseNoRamCard>().init();
            GameObject go = (GameObject)Instantiate(bindCard);
            return;
        }
        if (PluginInterface.GetNetSignal() != 0)
        {
            PluginInterface.WeiBoLogin(WeiBoLoginCallback, null);
            Debug.Log("Bind OnClick");
            // This marks the score screen busy so its loading indicator shows until the login
            // callback answers.
            ScoreEndWeiBo.instance.m_netBusy = true;
        }
        else
        {
            GameObject card = (GameObject)Instantiate(ErrorPanel, Vector3.zero, Quaternion.identity);
            card.GetComponent<CloseThisErrorLinkPanel>().onCreate();
            Debug.Log("no net signal");
        }
    }

    void WeiBoLoginCallback(int stats, object arg)
    {
        // A status of zero counts as success; any other value is treated as failure.
        if (stats == 0)
        {
            ScoreEndWeiBo.instance.WeiBoLoginCallBack(true);
        }
        else
        {
            ScoreEndWeiBo.instance.WeiBoLoginCallBack(false);
        }
    }
}
