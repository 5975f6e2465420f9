/*
 * Shows a sign that slides down and back up when the player's run distance passes a milestone. The
 * distance is read from a csTempleRun component on playerObj. The same sign can instead show a
 * queued purchased item with its icon and name. Update runs a cycle: while idle it checks the
 * milestone or the queue, then slides the panel down to -53.5, holds it, slides it back to 152.2
 * and resets. Update also writes tuning fields into csTempleRun once per distance band. Other code
 * queues items with sandExpOk and resets all state with receverNumber, which relies on the
 * positions Start saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class kmBrandScripe : MonoBehaviour {

    public int kmType=1;//1为公里分数，2为买到东西并显示物品图标
    /// <summary>
    /// Holds the milestone's digits as one-character strings, most significant first.
    /// changeRunKillNum reads the list from the end.
    /// </summary>
    ArrayList RunNumList = new ArrayList();
    /// <summary>
    /// RunNum0 shows the last digit, RunNum1 the one before it, and so on for up to six digits.
    /// Only RunNum0 is visible after Start.
    /// </summary>
    public UISlicedSprite RunNum0;
    public UISlicedSprite RunNum1;
    public UISlicedSprite RunNum2;
    public UISlicedSprite RunNum3;
    public UISlicedSprite RunNum4;
    public UISlicedSprite RunNum5;
    public GameObject playerObj;
    /**显示距离*/
	private float showKmBrand = 500f;//当跑到这个距离时弹出下滑的距离牌子
    public GameObject kmBrandPanel;
    /// <summary>
    /// Stays true while a sign is animating, and no new sign starts until the slide-up finishes.
    /// </summary>
    private bool isUpdateBrand=false;
	/// <summary>
	/// Seconds the sign holds at its lowest point. The first sign uses 0.8, and each reset sets it
	/// to 3.
	/// </summary>
	private float showKmTime =0.8f;
    /// <summary>
    /// Slide speed in local units per second, scaled by Time.deltaTime each frame.
    /// </summary>
    private float downSpeed = 500;
    /// <summary>
    /// False while sliding down. It turns true once the panel is clamped at -53.5, and then the
    /// hold and slide-up phase runs.
    /// </summary>
    private bool isStopDown = false;
    private float posY;
    private float posX;
    private float posZ;
    /// <summary>
    /// Set once Update has checked for a sign. receverNumber restores the sprites only when it is
    /// true.
    /// </summary>
    private bool isplay = false;
    public Camera camera;

    /// <summary>
    /// One flag per distance band, so each band's tuning values are written once per run until
    /// receverNumber clears them.
    /// </summary>
    private bool isChangeOne = false;
    private bool isChangeTwo = false;
    private bool isChangeThree = false;
    private bool isChangeFour = false;
    private bool isChangeFiv = false;
    private bool isChangeSix = false;
    private bool isChangeSeven = false;
    private bool isChangeEight = false;
    private bool isChangeNight = false;
    /**第一个位置*/
    private Vector3 RunNum0Pos;
    /**第二个位置*/
    private Vector3 RunNum1Pos;
    /**第三个位置*/
    private Vector3 RunNum2Pos;
    /// <summary>
    /// Captured in Start and restored after each sign, because changeRunKillNum moves the digit
    /// sprites relative to where they currently are.
    /// </summary>
    private Vector3 RunNum3Pos;
    private Vector3 RunNum4Pos;
    private Vector3 RunNum5Pos;
    /// <summary>
    /// Tracks how far the current changeRunKillNum pass has shifted the digit slots. Each later
    /// case shifts only if the previous one did, and the pass ends by setting it back to 1.
    /// </summary>
    private int isForu = 1;
    /**显示买到的道具视图*/
    public UISprite expImag;
    public UILabel expName;
    public GameObject kmM;
    public GameObject ExpBrandPanel;
    /// <summary>
    /// Set when a distance sign or an item sign is started, so both cannot start in the same frame.
    /// </summary>
    private bool isKimiParking = false;
    private bool cellbackExpSee = false;
    /// <summary>
    /// True while the item panel is showing, so the end of the slide-up hides it.
    /// </summary>
    private bool backExpSee = false;
    /// <summary>
    /// First-in, first-out queue of purchased items. sandExpOk appends to it, and sandSeeExpOk
    /// shows the head and removes it.
    /// </summary>
    private List<orderKey> exp = new List<orderKey>();
    void Start()
    {
        RunNum0Pos = RunNum0.transform.localPosition;
        RunNum1Pos = RunNum1.transform.localPosition;
        RunNum2Pos = RunNum2.transform.localPosition;
        RunNum3Pos = RunNum3.transform.localPosition;
        RunNum4Pos = RunNum4.transform.localPosition;
        RunNum5Pos = RunNum5.transform.localPosition;
        RunNum1.alpha = 0;
        RunNum2.alpha = 0;
        RunNum3.alpha = 0;
        RunNum4.alpha = 0;
        RunNum5.alpha = 0;
        NGUITools.SetActive(ExpBrandPanel,false);
        if (playerObj != null)
        {
            // cs stays null without playerObj, and the distance is then read as 0.
            cs = (csTempleRun)playerObj.GetComponent(typeof(csTempleRun));
        }
    }
    private csTempleRun cs;
	// Update is called once per frame
    void Update()
    {
        if (playerObj != null || exp.Count >= 0)
        {
            float kmNum = cs != null ? cs.m_distanceRun : 0;
            if (!isUpdateBrand)
            {
                isplay = true;
                // Example: at distance 512 with the milestone at 500, the sign shows 500 and the
                // next milestone becomes 1000.
                if (kmNum > showKmBrand && !isKimiParking)
                {
                    isKimiParking = true;
                    string runKmStr = showKmBrand.ToString();
                    // Keeps the text before any '.', so "500" yields the digits 5, 0, 0.
                    runKmStr = runKmStr.Split('.')[0].ToString();
                    RunNumList.Clear();
                    RunNumList = new ArrayList();
                    for (int i = 0; i < runKmStr.Length; i++)
                    {
                        RunNumList.Add(runKmStr.Substring(i, 1));
                    }
                    changeRunKillNum();
                    // Traced from 500: 1000, 2000, 3000 … 10000, then 11000 (10000 still takes the
                    // +1000 branch), then 13000, 15000.
                    if (showKmBrand<1000)
                    {
                        showKmBrand = showKmBrand * 2;
                    }
                    else if (showKmBrand <= 10000)
                    {
                        showKmBrand += 1000;
                    }
                    else
                    {
                        showKmBrand += 2000;
                    }
                    isUpdateBrand = true;
                }
                // An item is shown only when no distance sign was started this frame. It uses the
                // same slide animation.
                if (!isKimiParking && exp.Count > 0)
                {
                    isKimiParking = true;
                    sandSeeExpOk();
                    isUpdateBrand = true;
                }

            }
            else
            {
                if (!isStopDown)
                {
                    // Moves down by downSpeed*deltaTime each frame, for example 500*0.02 = 10
                    // units, and is clamped at -53.5.
                    if (kmBrandPanel.transform.localPosition.y < -53.5f)
                    {
                        kmBrandPanel.transform.localPosition = new Vector3(0, -53.5f, 0);
                        isStopDown = true;
                    }
                    else
                    {
                        kmBrandPanel.transform.localPosition = new Vector3(0, kmBrandPanel.transform.localPosition.y - downSpeed * Time.deltaTime, 0);
                    }
                }
                else
                {
                    showKmTime -= Time.deltaTime;
                    if (showKmTime <= 0f)
                    {
                        // After the hold, the panel rises at the same speed it came down.
                        kmBrandPanel.transform.localPosition = new Vector3(0, kmBrandPanel.transform.localPosition.y + downSpeed * Time.deltaTime, 0);
                        if (kmBrandPanel.transform.localPosition.y >= 152.2f)
                        {
                            // At rest the state is cleared for the next sign. Restoring the saved
                            // positions undoes the shifts made by changeRunKillNum, while the
                            // digit alphas are left as set.
                            kmBrandPanel.transform.localPosition = new Vector3(0, 152.2f, 0);
                            isUpdateBrand = false;
                            showKmTime = 3;
                            isStopDown = false;
                            isKimiParking = false;
                            RunNum0.transform.localPosition = RunNum0Pos;
                            RunNum1.transform.localPosition = RunNum1Pos;
                            RunNum2.transform.localPosition = RunNum2Pos;
                            RunNum3.transform.localPosition = RunNum3Pos;
                            RunNum4.transform.localPosition = RunNum4Pos;
                            RunNum5.transform.localPosition = RunNum5Pos;
                            if (backExpSee)
                            {
                                NGUITools.SetActive(ExpBrandPanel, false);
                                backExpSee = false;
                            }
                        }
                    }
                }
            }
            // Scene ids 1 to 4 choose the twoType value, and other ids leave twoType unchanged.
            // Each later band lowers twoType, for example in scene 1: 8.5, 7.5, 7, 6.5, 6, 5, 4,
            // 2.5.
            int curSceneID = cs!=null?cs.ScenesId:0;
	        // A band's values are written only on a frame whose distance falls inside that band's
	        // range.
	        if(kmNum>498&&kmNum<=996&&!isChangeOne){
					isChangeOne = true;
					cs.ObstacleStrNum = 2.5f;
					cs.miniObstacle = 4f;
			   		cs.MaxObstacle = 2.5f;
        			cs.turnLeftNum = 0.6f;
			   		if(curSceneID==2){
			   			cs.twoType = 9f;
					}else if(curSceneID==1){
			   			cs.twoType = 8.5f;
					}else if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 8f;
					}
			   	}
			// This band changes only the ledge and consecutive-turn fields, and twoType keeps its
			// earlier value.
			if(kmNum>996&&kmNum<=2000&&!isChangeTwo){
                    isChangeTwo = true;
					cs.ObstacleLedge = 8f;
					cs.LedgeHard = 0.6f;
        			cs.linkTurnLeftHard = 0.2f;//B障碍物连续转弯时间缩短
				}
			if(kmNum>2000&&kmNum<=3000&&!isChangeThree){
                    isChangeThree = true;
					cs.miniObstacle = 3f;
					cs.linkTurnLeftHard = 0.4f;
					if(curSceneID==2){
			   			cs.twoType = 8f;
					}
					if(curSceneID==1||curSceneID==3||curSceneID==4){
			   			cs.twoType = 7.5f;
					}
				}
			if(kmNum>3000&&kmNum<=5000&&!isChangeFour){
                    isChangeFour = true;
					cs.ObstacleStrNum = 2f;
					if(curSceneID==2){
			   			cs.twoType = 7.5f;
					}
					if(curSceneID==1){
			   			cs.twoType = 7f;
					}
					if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 6f;
					}
				}
			if(kmNum>5000&&kmNum<=7000&&!isChangeFiv){
                    isChangeFiv = true;
			   		if(curSceneID==2){
			   			cs.twoType = 7f;
					}
					if(curSceneID==1){
			   			cs.twoType = 6.5f;
					}
					if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 5.5f;
					}
				}
			if(kmNum>7000&&kmNum<=10000&&!isChangeSix){
                    isChangeSix = true;
					if(curSceneID==2){
			   			cs.twoType = 6f;
					}
					if(curSceneID==1){
			   			cs.twoType = 6f;
					}
					if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 5f;
					}
				}
			if(kmNum>10000&&kmNum<=15000&&!isChangeSeven){
                    isChangeSeven = true;
					if(curSceneID==2){
			   			cs.twoType = 5f;
					}
					if(curSceneID==1){
			   			cs.twoType = 5f;
					}
					if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 4.5f;
					}
				}
			if(kmNum>15000&&kmNum<=20000&&!isChangeEight){
                    isChangeEight = true;
			   		if(curSceneID==2){
			   			cs.twoType = 4f;
					}
					if(curSceneID==1){
			   			cs.twoType = 4f;
					}
					if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 3.5f;
					}
				}
			// The last band has no upper bound.
			if(kmNum>20000&&!isChangeNight){
                    isChangeNight = true;
			   		if(curSceneID==2){
			   			cs.twoType = 3f;
					}
					if(curSceneID==1){
			   			cs.twoType = 2.5f;
					}
					if(curSceneID==3||curSceneID==4){
			   			cs.twoType = 2f;
					}
				}
        }
    }
    /// <summary>
    /// Sets each slot's sprite to "s" plus a digit, taken from the last digit backwards, and makes
    /// the used slots visible. It also shifts the slots so the number stays grouped. Example for
    /// 500: RunNum0 = "s0", RunNum1 = "s0", RunNum2 = "s5". RunNum3 to RunNum5 are untouched.
    /// </summary>
    private void changeRunKillNum()
    {
        for (int i = 0; i < RunNumList.Count; i++)
        {
            switch (i)
            {
                case 0:
                    RunNum0.spriteName = "s" + RunNumList[RunNumList.Count - 1 - i].ToString();
                    break;
                case 1:
                    RunNum1.spriteName = "s" + RunNumList[RunNumList.Count - 1 - i].ToString();
                        // Translate with no space argument moves along the sprite's own axes, here
                        // spreading the first two digits apart by 0.03 each.
                        if (isForu != 4 && isForu != 5)
                        {
                            RunNum0.transform.Translate(Vector3.right * 0.03f);
                            RunNum1.transform.Translate(Vector3.left * 0.03f);
                            isForu = 2;
                        }
				    RunNum1.alpha = 1;
                    break;
                case 2:
                    RunNum2.spriteName = "s" + RunNumList[RunNumList.Count - 1 - i].ToString();
                        if (isForu != 4 && isForu != 5)
                        {
                            RunNum0.transform.Translate(Vector3.right * 0.03f);
                            RunNum1.transform.Translate(Vector3.right * 0.03f);
                            RunNum2.transform.Translate(Vector3.left * 0.06f);
                            isForu = 3;
                        }
				    RunNum2.alpha = 1;
                    break;
                case 3:
                    RunNum3.spriteName = "s" + RunNumList[RunNumList.Count - 1 - i].ToString();
                        // Here the alpha is set inside the check, so slot 3 appears only when case
                        // 2 ran its shift in the same pass.
                        if (isForu == 3)
                        {
                            RunNum3.transform.Translate(Vector3.left * 0.09f);
                            RunNum2.transform.Translate(Vector3.right * 0.03f);
                            RunNum1.transform.Translate(Vector3.right * 0.09f);
                            RunNum0.transform.Translate(Vector3.left * 0.03f);
                            RunNum3.alpha = 1;
                            isForu = 4;
                        }
                	break;
                case 4:
                    RunNum4.spriteName = "s" + RunNumList[RunNumList.Count - 1 - i].ToString();
                        if (isForu == 4)
                        {
                            RunNum4.transform.Translate(Vector3.left * 0.12f);
                            RunNum3.transform.Translate(Vector3.right * 0.03f);
                            RunNum2.transform.Translate(Vector3.right * 0.03f);
                            RunNum1.transform.Translate(Vector3.right * 0.03f);
                            RunNum0.transform.Translate(Vector3.right * 0.03f);
                            RunNum4.alpha = 1;
                            isForu = 5;
                        }
					break;
                case 5:
                    RunNum5.spriteName = "s" + RunNumList[RunNumList.Count - 1 - i].ToString();
                        if (isForu == 5)
                        {
                            RunNum5.transform.Translate(Vector3.left * 0.17f);
                            RunNum4.transform.Translate(Vector3.right * 0.01f);
                            RunNum3.transform.Translate(Vector3.right * 0.01f);
                            RunNum2.transform.Translate(Vector3.right * 0.01f);
                            RunNum1.transform.Translate(Vector3.right * 0.01f);
                            RunNum0.transform.Translate(Vector3.right * 0.01f);
                            RunNum5.alpha = 1;
                            isForu = 6;
                        }

                    break;
            }
        }
        // Resets the shift state so the next sign starts from the single-digit layout.
        isForu = 1;
    }
    

    /// <summary>
    /// Shows the head of the queue on the item panel. Types "1", "2" and "3" pick an icon, and any
    /// other type keeps the previous icon. Update calls this while the sign is idle and no distance
    /// sign is starting.
    /// </summary>
    public void sandSeeExpOk()
    {
        if (exp.Count > 0)
        {
            orderKey o = exp[0];
            NGUITools.SetActive(ExpBrandPanel, true);
            backExpSee = true;
            switch (o.type)
            {
                case "1":
                    expImag.spriteName = "ExpJin";
                    break;
                case "2":
                    expImag.spriteName = "ExpYin";
                    break;
                case "3":
                    expImag.spriteName = "ExpTong";
                    break;
            }
            expName.text = o.name;
            exp.RemoveAt(0);
        }
    }
    
    /// <summary>
    /// Only queues the item. It is shown on a later frame when no sign is animating.
    /// </summary>
    public void sandExpOk(string expNameStr,string expType)
    {
        orderKey o = new orderKey();
        o.name = expNameStr;
        o.type = expType;
        exp.Add(o);
    }

    /// <summary>
    /// Resets the milestone to 500, the band flags and the queue. If Update has run, it also puts
    /// the digits and the panel back at their rest state. Tuning values already written into
    /// csTempleRun are not changed here.
    /// </summary>
    public void receverNumber()
    {
        showKmBrand = 500f;
        isUpdateBrand = false;
        showKmTime = 3;
        isStopDown = false;
        isKimiParking = false;

        isChangeOne = false;
        isChangeTwo = false;
        isChangeThree = false;
        isChangeFour = false;
        isChangeFiv = false;
        isChangeSix = false;
        isChangeSeven = false;
        isChangeEight = false;
        isChangeNight = false;

        exp.Clear();
        exp = new List<orderKey>();
        if (isplay)
        {
            RunNum0.transform.localPosition = RunNum0Pos;
            RunNum1.transform.localPosition = RunNum1Pos;
            RunNum2.transform.localPosition = RunNum2Pos;
            RunNum3.transform.localPosition = RunNum3Pos;
            RunNum4.transform.localPosition = RunNum4Pos;
            RunNum5.transform.localPosition = RunNum5Pos;
            RunNum1.alpha = 0;
            RunNum2.alpha = 0;
            RunNum3.alpha = 0;
            RunNum4.alpha = 0;
            RunNum5.alpha = 0;
            isForu = 1;
            NGUITools.SetActive(ExpBrandPanel, false);
            kmBrandPanel.transform.localPosition = new Vector3(0, 152.2f, 0);
        }
    }
}
/// <summary>
/// Plain data holder for a queued item. This class reads only name and type.
/// </summary>
public class orderKey
{
	public string name;
	public string type;
	public string expId, isReach, Condition, Reward, price;
}
