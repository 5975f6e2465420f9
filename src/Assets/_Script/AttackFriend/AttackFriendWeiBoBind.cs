/*
 * Binds a Weibo account when clicked. It starts a Weibo login if there is a net signal, or shows
 * an error panel loaded from Resources if not.
 */
using UnityEngine;
using JalriTo.Board;
using JalriTo.Utils;

public class AttackFriendWeiBoBind: MonoBehaviour
{
	private GameObject  ErrorPanel;
	public  GameObject thisParent;
	// Use this for initialization
	void Start ()
	{
		// Holds only the prefab. OnClick creates a new instance from it each time there is no
		// signal.
		ErrorPanel =(GameObject) Resources.Load("public/LineErorr");
	}
	/// <summary>
	/// 绑定微博
	/// </summary>
	void OnClick()
	{
		if(PluginInterface.GetNetSignal()!=0){
			PluginInterface.WeiBoLogin(new PluginInterface.PLUGIN_WEIBO_LOGIN_CALLBACK(WeiBoLoginCallback), null);
			Debug.Log("Bind OnClick");
		}else{
			GameObject  ErrorPanel = GameObject.Instantiate(this.ErrorPanel,Vector3.zero,Quaternion.identity)as GameObject;
			ErrorPanel.GetComponent<CloseThisErrorLinkPanel>().onCreate();
			Debug.Log("no net signal");
		}
	}
	
	/// <summary>
	/// Only stats 0 counts as success. It sets onClickAttackFriend, refreshes the friend list and
	/// then tells the parent's playGame that binding is done.
	/// </summary>
	void WeiBoLoginCallback(int stats, object arg)
	{ 
		Debug.Log("WeiBoLoginCallback");
		if(stats == 0)	
		{
			
			TempRunInfo.onClickAttackFriend = true;

			TempRunInfo.weiboController.GetComponent<WeiboBoardController>().OnRefreshFriend();
			thisParent.GetComponent<playGame>().OnClickBindWeiBo();
		} else {
			Debug.Log("no net signal");
		}
	}
}
