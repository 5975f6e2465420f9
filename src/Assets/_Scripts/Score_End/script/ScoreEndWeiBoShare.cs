/*
 * Builds the share message in Start from template strings with placeholders, using the friend
 * names and run values held by ScoreEndWeiBo.instance. In shareMode 0 the message describes the
 * run, and in mode 1 it is the free-coins text. The full text is kept in m_shareTextFinally while
 * the label shows a shortened copy. Editing goes through WeiboBoard.BindTypeToText, and
 * getShareTextFinally adds the prefix, suffix and a link with the client and weibo ids.
 */
using UnityEngine;
using JalriTo.Board;
using System.Collections.Generic;

public class ScoreEndWeiBoShare  : MonoBehaviour 
{

    public UILabel lblShareText;

    public string shareTextFriendName1 = string.Empty;
    public string shareTextFriendName2 = string.Empty;

    public List<string> LevelNames;

    public string shareTextTitleAddTypeOne = string.Empty;
    public string shareTextTitleAddTypeTwo = string.Empty;
    public string shareTextTitleAddTypeThree = string.Empty;

    public string shareTextPrefix = string.Empty;
    public string shareTextSuffix = string.Empty;

    public string douhao = string.Empty;
    public string dunhao = string.Empty;
    public string kongge = string.Empty;
    public string shareTextGameEnd = string.Empty;
    public string shareTextFreeCoins = string.Empty;

    private string m_shareTextFinally;
	//------------------------------------------------------------------------
	// Use this for initialization
	//------------------------------------------------------------------------
    void Start()
    {
        string shareTextTitle = string.Empty;
        string shareTextContent = string.Empty;
        string shareTextFriend1 = string.Empty;
        string shareTextFriend2 = string.Empty;

        if (TempRunInfo.shareMode == 0)
        {
            string level = string.Empty;
            // LevelNames is zero-based, so scene 1 reads index 0.
            int sceneid = int.Parse(TempRunInfo.playerName.ScenseId) - 1;
            level = LevelNames[sceneid];

            if ((ScoreEndWeiBo.instance.friendName1 != string.Empty) && (ScoreEndWeiBo.instance.friendName1 != null))
            {
                shareTextFriend1 = shareTextFriendName1.Replace("{name1}", ScoreEndWeiBo.instance.friendName1.ToString());
            }
            if ((ScoreEndWeiBo.instance.friendName2 != string.Empty) && (ScoreEndWeiBo.instance.friendName2 != null))
            {
                shareTextFriend2 = shareTextFriendName2.Replace("{name2}", ScoreEndWeiBo.instance.friendName2.ToString());
            }

            shareTextContent = shareTextGameEnd
                .Replace("{distance}", ScoreEndWeiBo.instance.curdist.ToString())
                .Replace("{kill}", ScoreEndWeiBo.instance.curkill.ToString())
                .Replace("{score}", ScoreEndWeiBo.instance.curscore.ToString())
                .Replace("{level}", level);

            // A friend challenge replaces both friend names with the challenged friend and uses
            // the third title template. Resetting isChallengeFriend makes this apply to one share
            // only.
            if (TempRunInfo.isChallengeFriend && TempRunInfo.weiboType != 1)
            {
                shareTextFriend1 = shareTextFriendName1.Replace("{name1}", TempRunInfo.AttackFriendInfo.name);
                shareTextFriend2 = string.Empty;
                TempRunInfo.isChallengeFriend = false;
                string challengeFriendShareText = shareTextTitleAddTypeThree
                    .Replace("{distance}", ScoreEndWeiBo.instance.curdist.ToString())
                    .Replace("{killNumber}", ScoreEndWeiBo.instance.curkill.ToString())
                    .Replace("{scoreNumber}", ScoreEndWeiBo.instance.curscore.ToString())
                    .Replace("{sceneName}", level);
                shareTextTitle = shareTextFriend1 + douhao + challengeFriendShareText;
            }
            else if (shareTextFriend1 != string.Empty)
            {
                if (shareTextFriend2 != string.Empty)
                {
                    shareTextTitle = shareTextFriend1 + dunhao + shareTextFriend2 + douhao + shareTextTitleAddTypeTwo + shareTextContent;
                }
                else
                {
                    shareTextTitle = shareTextFriend1 + douhao + shareTextTitleAddTypeTwo + shareTextContent;
                }
            }
            else
            {
                shareTextTitle = shareTextTitleAddTypeOne + shareTextContent;
            }            
        }
        else if (TempRunInfo.shareMode == 1)
        {
            shareTextTitle = shareTextFreeCoins;
        }

        // The untruncated text is kept for editing and sharing. For a shareMode other than 0 or 1
        // it stays empty.
        m_shareTextFinally = shareTextTitle;

        // Texts over 84 characters are cut to 82 plus "..", keeping the label at 84. For example,
        // a 100-character text shows its first 82 characters.
        if (shareTextTitle.Length > 84)
            shareTextTitle = shareTextTitle.Substring(0, 82) + "..";
        if (lblShareText != null)
            lblShareText.text = shareTextTitle;
    }

    //------------------------------------------------------------------
	// Update is called once per frame
    //------------------------------------------------------------------
	void Update () 
	{	
	}

    //------------------------------------------------------------------
    protected void OnClickEditShareText(GameObject sender)
    {
        // The edited text comes back through onShareTextChanged, which replaces the stored full
        // text.
        WeiboBoard.BindTypeToText(m_shareTextFinally, null, onShareTextChanged);
    }
    void onShareTextChanged(object callbackArg, string text)
    {
        m_shareTextFinally = text;
        if (text.Length > 84)
            text = text.Substring(0, 82) + "..";
        lblShareText.text = text;
    }

    //------------------------------------------------------------------
    public string getShareTextFinally()
    {
        string url = TempRunInfo.APP_STORE_URL;
        // The client id and weibo id are appended as query parameters, so the store link must
        // already contain a query string.
        url = url + "&cid=" + WeiboBoard.GetClientId() + "&weiboid=" + WeiboBoard.GetWeiboId();
        // kongge separates the message from the suffix, and {url} may appear in the prefix, the
        // message or the suffix.
        return (shareTextPrefix + m_shareTextFinally + kongge + shareTextSuffix).Replace("{url}", url);
    }
}
