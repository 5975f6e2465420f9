/*
 * Shows the Weibo score board panel on click and pushes changed high scores for four scenes to
 * Weibo and Game Center. Score groups 0 to 3 map to scenes 1 to 4, and saved settings flags mark
 * which scenes still need uploading. Weibo uploads run one at a time: _synScore stops at the first
 * Weibo post, and onUpdateScore resumes it from the next group. Game Center reports are fired
 * without waiting. A click logs in first, shows a no-network panel, or opens the board directly;
 * closing the board destroys it.
 */
using UnityEngine;
using JalriTo.Board;
using JalriTo.Board.Database;

public class WeiboBoardShowPanel : MonoBehaviour 
{
	public GameObject panelPrefab;
	
	public UIRoot parentPanel;
		
	private GameObject ErrorPanel;
	
	void Start()
	{
		ErrorPanel = (GameObject)Resources.Load ("public/LineErorr");

		
		m_syncScoreGroup = 0;
		_synScore();
	}

	/// <summary>
	/// Next score group to check; -1 means no sync is running. Start and a successful login reset
	/// it to 0.
	/// </summary>
	int m_syncScoreGroup = -1;
	void _synScore()
	{
		Debug.Log("_synScore...");

		for(;m_syncScoreGroup!=-1;)
		{
			// Declared inside the loop, so each Game Center callback below captures its own scene
			// number.
			int sceneid = m_syncScoreGroup + 1;
			int highScore    = WeiboBoard.GetSettingsInt("ahighscore_"+sceneid,0);
			int highDist     = WeiboBoard.GetSettingsInt("ahighdist_"+sceneid,0);
			int highKill     = WeiboBoard.GetSettingsInt("ahighkill_"+sceneid,0);
			//检查微博是否需要提交成绩
			bool post = false;
			// A Weibo upload needs both the changed flag and a login; its flag is cleared only in
			// onUpdateScore on success.
			if(WeiboBoard.GetSettingsInt("ascorechanged_"+sceneid,0)==1 && WeiboBoard.IsWeiboLogin())
			{
				WeiboBoard.UpdateScore(null,1,
				                       m_syncScoreGroup,
				                       highScore,highDist,highKill,
				                       0,0,
				                       onUpdateScore);
				post = true;
			}
			//检查gamecenter是否需要提交成绩
			if(Social.localUser.authenticated && WeiboBoard.GetSettingsInt("ascorechanged_"+sceneid+"_gamecenter",0)==1)
			{
				switch(sceneid)
				{
				case 1:
					Social.ReportScore(highScore,"lb.com.jalritohd.sanguo.highscorehulao",(bool success)=>{
						if(success) WeiboBoard.ClearSettings("ascorechanged_"+sceneid+"_gamecenter");
					});
					break;
				case 2:
					Social.ReportScore(highScore,"lb.com.jalritohd.sanguo.highscorechibi",(bool success)=>{
						if(success) WeiboBoard.ClearSettings("ascorechanged_"+sceneid+"_gamecenter");
					});
					break;
				case 3:
					Social.ReportScore(highScore,"lb.com.jalritohd.sanguo.highscoredongwu",(bool success)=>{
						if(success) WeiboBoard.ClearSettings("ascorechanged_"+sceneid+"_gamecenter");
					});
					break;
				case 4:
					Social.ReportScore(highScore,"lb.com.jalritohd.sanguo.highscorenanman",(bool success)=>{
						if(success) WeiboBoard.ClearSettings("ascorechanged_"+sceneid+"_gamecenter");
					});
					break;
				}
			}
			//根据是否提交结果决定结束循环
			if (post)break;
			if(sceneid<4)
			{
				m_syncScoreGroup++;
			}else
			{
				m_syncScoreGroup = -1;
			}
		}
	}
	
	/// <summary>
	/// On failure nothing changes and the chain stops, leaving the flag set for the next sync.
	/// Example: success for group 3 clears ascorechanged_4 and sets the group to -1, so the
	/// re-entry exits at once.
	/// </summary>
	void onUpdateScore(WeiboState state, int scoreGroup, object arg)
	{
		if(state == WeiboState.STATE_SUCCESS)
		{
			int sceneid = scoreGroup+1;
			WeiboBoard.ClearSettings("ascorechanged_"+sceneid);
			if(sceneid<4)
			{
				m_syncScoreGroup++;
			}else
			{
				m_syncScoreGroup = -1;
			}
			_synScore(); 
		}
	}
	
	void OnClick()
	{
		if(TempRunInfo.isSamsungTest){
			GameObject noRamPrefab=(GameObject)Resources.Load("public/AndroidNotRamCord");
			noRamPrefab.GetComponent<CloseNoRamCard>().type=2;
			noRamPrefab.GetComponent<CloseNoRamCard>().init();
			GameObject noRamCard=(GameObject)Instantiate(noRamPrefab);
			return;
		}
		else if(!WeiboBoard.IsWeiboLogin()){
			object[] arg={this.gameObject,"normal"};
			if(PluginInterface.GetNetSignal()!=0){
				parentPanel.GetComponent<sumNumStart>().OpenSunPanel();
				PluginInterface.WeiBoLogin(onWeiboLogin,arg);
			}else{
				GameObject mask;
				Debug.Log("no net signal 2");
				mask = (GameObject)Instantiate(ErrorPanel,Vector3.zero,Quaternion.identity);
				mask.GetComponent<CloseThisErrorLinkPanel>().onCreate();
			}
		}else{
			parentPanel.GetComponent<sumNumStart>().OpenSunPanel();
			createWeiboBoard();
		}
	}

	void onWeiboLogin(int status, object callbackArg)
	{
		Debug.Log("Weibo Logined status:"+status);
		if(status == 0)
		{
			var _callbackArg = (object[])callbackArg;
			var thisButton   = (GameObject)_callbackArg[0];
			//初始话成绩上传队列
			m_syncScoreGroup = 0;
			_synScore();
			// The tag set in OnClick decides whether the board opens after login.
			if(_callbackArg[1].ToString()=="normal")
			{
				createWeiboBoard();
			}
			
		}else
		{
			var _callbackArg = (object[])callbackArg;
			var thisButton   = (GameObject)_callbackArg[0];
			parentPanel.GetComponent<sumNumStart>().CloseSunPanel();
		}
	}

	GameObject scoreBoard;
	void createWeiboBoard()
	{
		scoreBoard = (GameObject)GameObject.Instantiate(panelPrefab,Vector3.zero,Quaternion.identity);
		WeiboBoardPanelController controller = scoreBoard.GetComponent<WeiboBoardPanelController>();
		controller.onCloseCallback = onScorePanelClose;
	}
	
	void onScorePanelClose()
	{
		parentPanel.GetComponent<sumNumStart>().CloseSunPanel();
		GameObject.DestroyObject(scoreBoard);
	}
}
