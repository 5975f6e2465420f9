/*
 * Drives the HUD from the csTempleRun on playerObj: m_playerDist is drawn as eight digit sprites
 * and m_coinsCollected as six. isTwoTimes pulses twoTimeImg, and isOpenUseBeborn shows and places
 * the reborn image. Kill counts reaching 50, 100, 200, 500, 1000 and 2000 each call
 * DigitalCreateDigital once. Start must run first, since it looks up digital, hansi and t, and
 * receverNumber resets everything for a new run.
 */
using UnityEngine;
using System.Collections;

public class killerAndRunNumber : MonoBehaviour {
	
	public UnityEngine.GameObject playerObj;

	/// <summary>
	/// Index 0 is the ones digit in both arrays.
	/// </summary>
	public UISlicedSprite[] killerNums;
	public UISlicedSprite killerNum0;
	public UISlicedSprite killerNum1;
	public UISlicedSprite killerNum2;
	public UISlicedSprite killerNum3;
	public UISlicedSprite killerNum4;
	public UISlicedSprite killerNum5;
	
	public UISlicedSprite[] RunNums;
	public UISlicedSprite RunNum0;
	public UISlicedSprite RunNum1;
	public UISlicedSprite RunNum2;
	public UISlicedSprite RunNum3;
	public UISlicedSprite RunNum4;
	public UISlicedSprite RunNum5;
	public UISlicedSprite RunNum6;
	public UISlicedSprite RunNum7;
	public UISprite twoTimeImg;
	public GameObject beRebornImg;
	/// <summary>
	/// Indexed by digit value; R fills kill digits, S fills run digits.
	/// </summary>
	private string[] spriteNameDefineR = new string[]{"r0", "r1", "r2", "r3", "r4", "r5", "r6", "r7", "r8", "r9" };
	private string[] spriteNameDefineS = new string[]{"s0", "s1", "s2", "s3", "s4", "s5", "s6", "s7", "s8", "s9" };
	public string runNum = "0";
	public string killNum = "0";
	public ArrayList RunNumList = new ArrayList ();
	public ArrayList KillNumList = new ArrayList ();
	
	/// <summary>
	/// Number of kill milestones already fired, 0 to 6.
	/// </summary>
	public int KillDigital = 0;
	DigitalCreateDigital digital;
	csTempleRun hansi;
	private bool isPlayTimeImg = false;
	private bool isPlayLine = false;
	private float alphaState;
	private bool usingPlay = false;
	public bool isPlayLineAinmation = false;
	private float playLineAin;
	Transform t;
	public GameObject playerPanel;
	private float m_lastTimeUpdated;
	void Start () {
		digital  = (DigitalCreateDigital)GameObject.Find("createDigital").GetComponent(typeof(DigitalCreateDigital));
		hansi = (csTempleRun)playerObj.GetComponent(typeof(csTempleRun));
		
		// GetComponentsInChildren lists beRebornImg's own Transform first, so index 1 is its first
		// descendant.
		Transform[] tf = beRebornImg.GetComponentsInChildren<Transform> ();
        t = tf[1];
        t.animation["shengming_a"].wrapMode =WrapMode.Loop;
        t.animation["shengming_b_iphone"].wrapMode = WrapMode.Once;
        t.animation.Play("shengming_a");
		
		RunNum0.spriteName = "s0";
		killerNum0.spriteName = "r0";
		playerPanel.AddComponent ("MoveUIPanel");
		playerPanel.GetComponent<MoveUIPanel>().panelTyp= 2;
        NGUITools.SetActive(beRebornImg, false);
	}

	void LateUpdate()
    {
        if (isPlayLineAinmation)
        {
            playLineAin += Time.deltaTime;
            if (playLineAin >= 1.8f)
            {
                isPlayLineAinmation = false;
                playLineAin = 0f;
            }
        }
		if(!hansi.isOpenUseBeborn)
		{
			if(beRebornImg.active)
			{
				NGUITools.SetActive(beRebornImg, false);
			}
		}
		Vector3 setPos = new Vector3(-260f,-291.2494f,0f);
		// When doubling starts, the block below snaps the reborn image onto twoTimeImg's position.
		// On the next frame this check sees the match and moves it to x -305.17.
		if(hansi.isTwoTimes && hansi.isOpenUseBeborn)
		{
			if(beRebornImg.transform.localPosition == twoTimeImg.transform.localPosition)
			{
				beRebornImg.transform.localPosition = new Vector3(-305.1735f,-291.2494f,0f);
			}
		} else {
			if(beRebornImg.transform.localPosition != setPos)
			{
				beRebornImg.transform.localPosition = setPos;
			}
		}
	
	    // Digits, pulse and milestones are frozen while isPlayGameControl is set.
	    if (!hansi.isPlayGameControl)
	    {
	        float RunNumber = hansi.m_playerDist;
	        float Killnumber = hansi.m_coinsCollected;
	        if (!hansi.isTwoTimes)
	        {
	            twoTimeImg.alpha = 0;
	            usingPlay = false;
	        }
	        else
	        {
	            if (!usingPlay)
	            {
	                usingPlay = true;
	                twoTimeImg.alpha = 1;
					beRebornImg.transform.localPosition = twoTimeImg.transform.localPosition;
	            }
	            // Alpha rises 0.01 per frame to 1, then falls. Once it would reach 0.5 or less it
	            // snaps to 0 and rises again, so the period depends on frame rate.
	            if (!isPlayTimeImg)
	            {
	                alphaState = twoTimeImg.alpha + 0.01f;
	                if (alphaState < 1)
	                {
	                    twoTimeImg.alpha = alphaState;
	                }
	                else
	                {
	                    alphaState = 1;
	                    twoTimeImg.alpha = 1;
	                    isPlayTimeImg = true;
	                }
	            }
	            else
	            {
	                alphaState = twoTimeImg.alpha - 0.01f;
	                if (alphaState > 0.5f)
	                {
	                    twoTimeImg.alpha = alphaState;
	                }
	                else
	                {
	                    alphaState = 0;
	                    twoTimeImg.alpha = 0;
	                    isPlayTimeImg = false;
	                }
	            }
	        }
	        // High quality redraws every frame, otherwise at most every 0.2 s.
	        if (PluginInterface.UseQualityHigh())
	        {
	            changeRunKillNum0();
	        }
	        else if (UnityEngine.Time.time > m_lastTimeUpdated + 0.2f)
	        {
	            changeRunKillNum0();
	            m_lastTimeUpdated = UnityEngine.Time.time;
	        }

	        // The KillDigital checks make milestones fire once and in order. A jump from 40 to 250
	        // in one frame fires 1, 2 and 3 together.
	        if (Killnumber >= 50 && KillDigital == 0)
	        {
	            KillDigital++;
	            digital.DigitalPanelKillNum(1);
	        }

	        if (Killnumber >= 100 && KillDigital == 1)
	        {
	            KillDigital++;
	            digital.DigitalPanelKillNum(2);
	        }
	        if (Killnumber >= 200 && KillDigital == 2)
	        {
	            KillDigital++;
	            digital.DigitalPanelKillNum(3);
	        }
	        if (Killnumber >= 500 && KillDigital == 3)
	        {
	            KillDigital++;
	            digital.DigitalPanelKillNum(4);
	        }
	        if (Killnumber >= 1000 && KillDigital == 4)
	        {
	            KillDigital++;
	            digital.DigitalPanelKillNum(5);
	        }
	        if (Killnumber >= 2000 && KillDigital == 5)
	        {
	            KillDigital++;
	            digital.DigitalPanelKillNum(6);
	        }
	    }
	}
    public void PlayBeRebornImg(bool isDead)
    {
        if (isDead)
        {
            NGUITools.SetActive(beRebornImg, true);
            t.animation.Play("shengming_b_iphone");
            isPlayLineAinmation = true;
        }
        else
        {
            t.animation.Play("shengming_a");
        }
    }
    public void PlayReborn()
    {
        t.animation.Play("shengming_a");
    }
    public void playBeRebornSetActive()
    {
        NGUITools.SetActive(beRebornImg, false);
    }
	/// <summary>
	/// Takes decimal digits from the highest position down. For 1234 at position 3, pov is 1000,
	/// the digit is (1234 - 234) / 1000 = 1, and 234 carries on.
	/// </summary>
	void changeRunKillNum0()
	{
		int runnum = (Mathf.FloorToInt(hansi.m_playerDist));
		int killnum = (Mathf.FloorToInt(hansi.m_coinsCollected ));
		for(int i = 7; i >= 0;i--)
		{
			int pov = (int)Mathf.Pow(10, i);
			
			int currentNum = ((runnum-runnum%pov) / pov);
			runnum %= pov;
			RunNums[i].spriteName = spriteNameDefineS[currentNum];
		}
		for(int i = 5; i >= 0;i--)
		{
			int pov = (int)Mathf.Pow(10, i);
			
			int currentNum = ((killnum-killnum%pov) / pov);
			killnum %= pov;
			killerNums[i].spriteName = spriteNameDefineR[currentNum];
		}
	}
	/// <summary>
	/// KillDigital returns to 0, so milestones fire again. Each direct child of t is expected to
	/// have a MeshRenderer and gets full alpha.
	/// </summary>
	public void receverNumber()
	{
		killerNum0.spriteName = "r0";
		killerNum1.spriteName = "r0";
		killerNum2.spriteName = "r0";
		killerNum3.spriteName = "r0";
		killerNum4.spriteName = "r0";
		killerNum5.spriteName = "r0";
		RunNum0.spriteName = "s0";
		RunNum1.spriteName = "s0";
		RunNum2.spriteName = "s0";
		RunNum3.spriteName = "s0";
		RunNum4.spriteName = "s0";
		RunNum5.spriteName = "s0";
		RunNum6.spriteName = "s0";
		RunNum7.spriteName = "s0";
		KillDigital = 0;
		GameObject go = null;
		foreach (Transform child in t.transform) {
	        go = child.gameObject;
			Color col = go.GetComponent<MeshRenderer>().material.GetColor("_Color");
			col.a = 1;
			go.GetComponent<MeshRenderer>().material.SetColor("_Color",col);
	    }
		NGUITools.SetActive(beRebornImg, false);
		if(hansi.isOpenUseBeborn && !beRebornImg.active)
		{
			NGUITools.SetActive(beRebornImg, true);
		}
	}
}
