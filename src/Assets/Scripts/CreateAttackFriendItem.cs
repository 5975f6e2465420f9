/*
 * Fills one friend row of the challenge panel and, when clicked, hands that friend to the parent
 * panel. CreateOpenItemPanel takes a FriendAttackInfo and sets the scene, name and score labels. A
 * real entry, with scene index 0-3, also loads its picture into MyTexture through
 * WeiboBoard.GetPicture and onGetPicture. Id -1 instead builds a placeholder showing errorName and
 * hides the Attack button. OnClickThisItemButton stores the name and score in
 * TempRunInfo.AttackFriendInfo and calls OnClickAttackFriends with the saved scene id.
 */
using UnityEngine;
using JalriTo.Board;
using JalriTo.Board.Database;
using System.Collections.Generic;
public class CreateAttackFriendItem : MonoBehaviour {
	public int ItemIndex=1;
	public UILabel playName;
	public UILabel scene;
	public UILabel HighScore;

	public UITexture MyTexture;
	
	public GameObject parent;

	public string friendName;

	public GameObject AttackButton;

	public List<string> SceneName;

	public string score;

	public string errorName;
	private int sceneId;
	// Use this for initialization
	void Start () {
	
	}
	public void CreateOpenItemPanel(int id, FriendAttackInfo playFriend)
	{		
		if(id!=-1)
		{
			this.scene.text=SceneName[id].ToString();
		}else
		{
			// Placeholder: a scoreGroup of -1 picks a random scene 0-3, since Range excludes its
			// upper bound; otherwise the group's own scene is used.
			int num=0;
			if(playFriend.scoreGroup==-1)
			{
				num=UnityEngine.Random.Range(0,4);
			}else
			{
				num=playFriend.scoreGroup;
			}
			this.scene.text=SceneName[num].ToString();
			// Overwrites the passed object, so a placeholder info shared by several rows ends up
			// carrying errorName.
			playFriend.friendname=errorName;
		}

		this.playName.text=getNamesChar(playFriend.friendname);
		this.friendName=playFriend.friendname;
		this.HighScore.text=playFriend.highscore.ToString();
		score=playFriend.highscore.ToString();
		if(id!=-1)
		{
			sceneId=id;

			if(playFriend.picture!=null)
			{
				
				WeiboBoard.GetPicture (playFriend.picture, false, MyTexture, onGetPicture);
			}
		}else
		{
			NGUITools.SetActive(AttackButton,false);
		}
	}


	private void onGetPicture(object arg, Texture2D texture)
	{
		UITexture tex = (UITexture)arg;
		if(tex != null)
		{
			// A new material is made for each picture; without a texture it still gets the shader
			// but no _MainTex.
			Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
			if(texture != null)
			{
				mat.SetTexture("_MainTex", texture);
			}
			
			tex.material = mat;
		}
	}
	/// <summary>
	/// Names longer than 8 characters become their first 5 characters plus "...". For example, a
	/// 9-character name shows as 5 characters followed by the dots.
	/// </summary>
	private string getNamesChar(string name)
	{
		string retName=string.Empty;
		retName=name;
		UnityEngine.Debug.Log("strLength:"+name.Length);
		if(name.Length>8)
		{
			retName=string.Empty;
			retName=name.Substring(0,5)+"...";
		}
		return retName;
	}
	public void OnClickThisItemButton()
	{
		TempRunInfo.AttackFriendInfo=new UserInfo();
		TempRunInfo.AttackFriendInfo.name=friendName;
		// score holds highscore as text, so Parse reverses the earlier ToString.
		TempRunInfo.AttackFriendInfo.highscore=int.Parse(score);
		TempRunInfo.isChallengeFriend=true;
		parent.GetComponent<CreateAttackPanelScripte>().OnClickAttackFriends(sceneId);
	}
}
