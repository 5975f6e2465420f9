/*
 * Overlay that hides the health, score and pause UI and takes over
 * TempRunInfo.CurrentCommanndObject; cancelling restores both and restarts the countdown, while
 * the pass callback resets run flags and loads scene 0.
 */
using UnityEngine;

public class androidBackWordPlayGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        blaodUi = GameObject.Find("playerBlaod");
        scoriUi = GameObject.Find("playerUI");
        pauseUi = GameObject.Find("passButton");

        NGUITools.SetActive(blaodUi, false);
        NGUITools.SetActive(scoriUi, false);
        NGUITools.SetActive(pauseUi, false);

        TempRunInfo.CurrentCommanndObject = this.gameObject;
    }
    public GameObject blaodUi, scoriUi, pauseUi, csTempRun;

    public void androidCallBackClick()
    {
        OnClickCancel();
    }

    public void OnClickPassCallBack()//回到主页
    {
        Time.timeScale = 1;
        TempRunInfo.ClierObjectList();
        TempRunInfo.isCellBackCheckPoint = true;
        TempRunInfo.DideWeiBoFaSong = false;
        TempRunInfo.isChallengeFriend = false;
        // Time scale and the shared run flags are reset first so they do not carry over into scene
        // 0.
        Application.LoadLevelAsync(0);
    }

    public void OnClickCancel()
    {
        NGUITools.SetActive(blaodUi, true);
        NGUITools.SetActive(scoriUi, true);
        NGUITools.SetActive(pauseUi, true);
        Time.timeScale = 1;

        // Hands command handling back to the run object set in the editor before this overlay
        // destroys itself.
        TempRunInfo.CurrentCommanndObject = csTempRun;

        GameObject.Find("createDigital").GetComponent<DigitalCreateDigital>().CreateStatTime();
        DestroyObject(this.gameObject);
    }
}
