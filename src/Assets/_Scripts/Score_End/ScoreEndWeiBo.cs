/*
 * Saves per-scene bests for score, distance and kills in WeiboBoard settings when a run ends, and
 * flags any change. It then reports a changed score to a Unity Social leaderboard and pushes the
 * bests to WeiboBoard. When the player is logged in, it fetches the friend list and shows up to
 * five friends whose best score is below this run. The static instance is what the bind and share
 * scripts use to reach these values, and m_netBusy is read every frame to drive the loading
 * indicator.
 */
using UnityEngine;
using System.Collections.Generic;
using JalriTo.Board;
using JalriTo.Board.Database;

public class ScoreEndWeiBo : MonoBehaviour
{

    /// <summary>
    /// Set in Awake and nulled in OnDestroy, so other scripts see null once this object is gone.
    /// </summary>
    internal static ScoreEndWeiBo instance;

    public UILabel[] lableNo;
    public UITexture[] imgNo;
    public GameObject loading;
    public GameObject nobind;
    public GameObject bind;

    public GameObject Notfriends;

    /// <summary>
    /// True while a login or friend fetch is pending; Update copies it into the loading object and
    /// TempRunInfo.isAttackLoading.
    /// </summary>
    internal bool m_netBusy;

    internal int curscore;
    internal int curdist;
    internal int curkill;

    /// <summary>
    /// Names of the first two listed friends, filled by onReceiveScorePage for the share text; they
    /// stay unchanged when fewer friends qualify.
    /// </summary>
    internal string friendName1;
    internal string friendName2;

    //------------------------------------------------------------------------

    void Awake()
    {
        instance = this;
    }

    //------------------------------------------------------------------------
    void OnDestroy()
    {
        instance = null;
    }

    //------------------------------------------------------------------------
    void Start()
    {
        NGUITools.SetActive(Notfriends, false);
    }

    //------------------------------------------------------------------------
    public void ShowScoreEndWeiBo(int score, int dist, int kill)
    {
        curscore = score;
        curdist = dist;
        curkill = kill;

        // Scene ids are 1-based and keep separate settings keys per scene; WeiboBoard score groups
        // use sceneid - 1.
        int sceneid = int.Parse(TempRunInfo.playerName.ScenseId);
        Debug.Log("sceneid:" + sceneid);
        Debug.Log("curscore:" + curscore + ", dist:" + curdist + ", kill:" + curkill);

        int savedscore = WeiboBoard.GetSettingsInt("ahighscore_" + sceneid, 0);
        int saveddist = WeiboBoard.GetSettingsInt("ahighdist_" + sceneid, 0);
        int savedkill = WeiboBoard.GetSettingsInt("ahighkill_" + sceneid, 0);

        Debug.Log("savedscore:" + savedscore + ", dist:" + saveddist + ", kill:" + savedkill);
        Debug.Log("changed flag:" + WeiboBoard.GetSettingsInt("ascorechanged_" + sceneid, 0));

        // The updated values merge this run with the saved bests field by field. For example,
        // saved 500/1200/8 against a run of 450/1500/10 gives 500/1500/10.
        int updatedscore = curscore;
        int updateddist = curdist;
        int updatedkill = curkill;

        bool certainChanged = false;
        if (curscore > savedscore)
        {
            WeiboBoard.SetSettings("ahighscore_" + sceneid, curscore.ToString());
            // The leaderboard flag is set only when the score itself is beaten; distance or kill
            // records alone do not cause a leaderboard report.
            WeiboBoard.SetSettings("ascorechanged_" + sceneid + "_gamecenter", "1");
            certainChanged = true;
        }
        else
        {
            updatedscore = savedscore;
        }
        if (curdist > saveddist)
        {
            WeiboBoard.SetSettings("ahighdist_" + sceneid, curdist.ToString());
            certainChanged = true;
        }
        else
        {
            updateddist = saveddist;
        }
        if (curkill > savedkill)
        {
            WeiboBoard.SetSettings("ahighkill_" + sceneid, curkill.ToString());
            certainChanged = true;
        }
        else
        {
            updatedkill = savedkill;
        }

        // This flag stays set until a WeiboBoard upload succeeds, so a failed upload is retried on
        // a later call.
        if (certainChanged)
        {
            WeiboBoard.SetSettings("ascorechanged_" + sceneid, "1");
        }

        Debug.Log("update:" + updatedscore + ", dist:" + updateddist + ", kill:" + updatedkill);

        Debug.Log("check social authenticate status");
        if (Social.localUser.authenticated && !TempRunInfo.CMCC_CLOSE_WEIBO)
        {
            Debug.Log("Social authenticated!");
            // The flag is cleared only in a successful report callback, so a failed report is sent
            // again next time. Scene ids outside 1 to 4 match no case and report nothing.
            if (WeiboBoard.GetSettingsInt("ascorechanged_" + sceneid + "_gamecenter", 0) == 1)
            {
                Debug.Log("ascorechanged_" + sceneid + "_gamecenter = 1");
                switch (sceneid)
                {
                    case 1:
                        Social.ReportScore(updatedscore, 
                            "lb.com.prinoto.sanguo.highscorehulao", 
                            delegate(bool success) {
                            Debug.Log("ascorechanged_" + sceneid + "_gamecenter set clear");
                            if (success) WeiboBoard.ClearSettings("ascorechanged_" + sceneid + "_gamecenter");
                        });
                        break;

                    case 2:
                        Social.ReportScore(updatedscore, 
                            "lb.com.prinoto.sanguo.highscorechibi", 
                            delegate(bool success) {
                            if (success) WeiboBoard.ClearSettings("ascorechanged_" + sceneid + "_gamecenter");
                        });
                        break;

                    case 3:
                        Social.ReportScore(updatedscore, 
                            "lb.com.prinoto.sanguo.highscoredongwu", 
                            delegate(bool success) {
                            if (success) WeiboBoard.ClearSettings("ascorechanged_" + sceneid + "_gamecenter");
                        });
                        break;

                    case 4:
                        Social.ReportScore(updatedscore, 
                            "lb.com.prinoto.sanguo.highscorenanman", 
                            delegate(bool success) {
                            if (success) WeiboBoard.ClearSettings("ascorechanged_" + sceneid + "_gamecenter");
                        });
                        break;
                }
            }
        }

        // When not logged in, the bind prompt is shown unless CMCC_CLOSE_WEIBO hides it, and no
        // network work starts.
        if (!WeiboBoard.IsWeiboLogin())
        {
            if (TempRunInfo.CMCC_CLOSE_WEIBO)
            {
                NGUITools.SetActive(nobind, false);
            }
            else
            {
                NGUITools.SetActive(nobind, true);
            }

            NGUITools.SetActive(bind, false);
            m_netBusy = false;
        }
        else
        {
            NGUITools.SetActive(nobind, false);
            NGUITools.SetActive(bind, false);
            // Stays busy until onReceiveScorePage clears it.
            m_netBusy = true;

            if (WeiboBoard.GetSettingsInt("ascorechanged_" + sceneid, 0) == 1)
            {
                // The merged bests are uploaded only when the scene's change flag is set; the
                // friend list is fetched either way.
                WeiboBoard.UpdateScore(null, 1, sceneid - 1, updatedscore, updateddist, updatedkill, 0, 0, onUpdateScore);
            }
            WeiboBoard.GetFriends(sceneid - 1, false, onReceiveScorePage);
        }
    }

    //------------------------------------------------------------------------
    void onUpdateScore(WeiboState state, int scoreGroup, object arg)
    {
        if (state == WeiboState.STATE_SUCCESS)
        {
            // Adding one turns the zero-based score group back into the scene id used in the flag
            // key, so group 2 clears ascorechanged_3.
            WeiboBoard.ClearSettings("ascorechanged_" + (scoreGroup + 1));
        }
    }

    //------------------------------------------------------------------------
    public void WeiBoLoginCallBack(bool isSuccessful)
    {
        if (isSuccessful)
        {
            NGUITools.SetActive(nobind, false);
            NGUITools.SetActive(bind, false);
            m_netBusy = true;

            // After a fresh login, the saved bests are uploaded unconditionally. The null callback
            // leaves the scene's change flag set.
            int sceneid = int.Parse(TempRunInfo.playerName.ScenseId);
            int savedscore = WeiboBoard.GetSettingsInt("ahighscore_" + sceneid, 0);
            int saveddist = WeiboBoard.GetSettingsInt("ahighdist_" + sceneid, 0);
            int savedkill = WeiboBoard.GetSettingsInt("ahighkill_" + sceneid, 0);

            WeiboBoard.UpdateScore(null, 1, sceneid - 1, savedscore, saveddist, savedkill, 0, 0, null);

            WeiboBoard.GetFriends(int.Parse(TempRunInfo.playerName.ScenseId) - 1, false, onReceiveScorePage);
            Debug.Log("weiBoLogin:" + WeiboBoard.IsWeiboLogin());
        }
        else
        {
            m_netBusy = false;
        }
    }

    //------------------------------------------------------------------------
    void onReceiveScorePage(WeiboState state, int scoreGroup, List<UserInfo> records)
    {
        // Busy is cleared before the state check so the loading indicator also hides on failure;
        // on failure the bind panel stays hidden.
        m_netBusy = false;
        Debug.Log("onReceiveScorePage:" + scoreGroup);

        if (state != WeiboState.STATE_SUCCESS)
        {
            return;
        }

        Debug.Log("onReceiveScorePage:" + scoreGroup + ", records:" + records.Count);
        NGUITools.SetActive(bind, true);

        bool hasfriend = false;
        int j = 0;
        Debug.Log("records.Count:" + records.Count);
        for (int i = 0; i < records.Count; i++)
        {
            Debug.Log("records.i start:" + i);
            UserInfo record = records[i];
            Debug.Log("records.i end:" + i);

            Debug.Log("records.highscore:" + record.highscore);
            Debug.Log("records.dist:" + record.i_extra_0);
            Debug.Log("records.kill:" + record.i_extra_1);

            Debug.Log("record.weiboid:" + record.weiboid + " MyID:" + WeiboBoard.GetWeiboId());
            // The player's own record is skipped by comparing weibo ids.
            if (WeiboBoard.GetWeiboId() != record.weiboid)
            {

                // The comparison is against the current run's score, not the merged best. Only the
                // first five qualifying friends fill the slots, in the order the records arrive.
                if ((curscore > record.highscore)
                    && (j < 5))
                {
                    lableNo[j].text = record.name;
                    Debug.Log(lableNo[j].text);
                    if (j == 0)
                    {
                        friendName1 = record.name;
                    }
                    else if (j == 1)
                    {
                        friendName2 = record.name;
                    }
                    Debug.Log("record.info.picture:" + record.picture);
                    // The UITexture is passed as the callback argument, and onGetPicture casts it
                    // back to apply the downloaded texture.
                    WeiboBoard.GetPicture(record.picture, false, imgNo[j], onGetPicture);
                    hasfriend = true;

                    j++;
                }
            }
        }
        // The "no friends" notice shows only when logged in and no friend qualified.
        if (hasfriend || !WeiboBoard.IsWeiboLogin())
        {
            NGUITools.SetActive(Notfriends, false);
        }
        else if (WeiboBoard.IsWeiboLogin())
        {
            NGUITools.SetActive(Notfriends, true);
        }

        // Unused slots are hidden from index 4 down to j. With two friends shown, slots 4, 3 and 2
        // are hidden, so both arrays need at least five entries.
        for (int i = 4; i >= j; i--)
        {
            NGUITools.SetActive(imgNo[i].gameObject, false);
            NGUITools.SetActive(lableNo[i].gameObject, false);
        }
    }

    //------------------------------------------------------------------------
    void onGetPicture(object arg, Texture2D texture)
    {
        UITexture uiTexture = (UITexture)arg;
        // A null texture leaves the slot's current image in place.
        if (texture != null)
        {
            uiTexture.material.mainTexture = texture;
        }
    }

    //------------------------------------------------------------------
    // Update is called once per frame
    //------------------------------------------------------------------
    void Update()
    {
        if (m_netBusy)
        {
            NGUITools.SetActive(loading, true);
            TempRunInfo.isAttackLoading = true;
        }
        else
        {
            NGUITools.SetActive(loading, false);
            TempRunInfo.isAttackLoading = false;
        }
    }
}
