/*
 * Defines the track data for csTempleRun: direction, cell type, theme and flag enums, plus stCell,
 * a grid node that links to its four neighbours and holds what is placed on it. The methods react
 * to gameplay events through shared csTempleRun state. A missed turn brings death, sound and
 * ragdoll. isTwoTimes doubles later distance gains. updateHorstKey swaps player materials for
 * invincibility and clierHorstKey restores them. upDateCoinState handles each hit on a
 * SoliderScript object by adding distance, sound, animation and anger.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
 
public partial class csTempleRun : MonoBehaviour
{
    public enum Direction
    {
        target,
        left,
        right,
        up,
        down,
    }
	
	public enum enCellDir
    {
        North,
        East,
        West,
        South,
        NorthSouth,
        SouthNorth,
        EastWest,
        WestEast
    }
 
    /// <summary>
    /// Straight is an alias of Run, so both equal 0; numbering continues from Run, so JumpGap is 1
    /// and PropItem is 12.
    /// </summary>
    public enum enCellType
    {
        Run,
        Straight = Run,
        JumpGap,
        JumpObstacle,
        DuckObstacle,
        LedgeLeft,
        LedgeRight,
        TurnLeft,
        TurnRight,
        TurnLeftAndRight,
		SpecialTwoRotate,
		TwoZhangAi,
        ChangeTheme//切换不同的主题
		,PropItem//道具
    }
	
	/// <summary>
	/// Stone is 0, Bridge 1 and Grass 2, and Temple is an alias of Stone. A Temple cell therefore
	/// takes the Stone branch in DeadTurnLeftAndRight2, while a Grass cell matches no case there.
	/// </summary>
	public enum enCellTheme
    {
        Stone,
		Bridge
		,Grass, Temple = Stone
    }

	public enum enCellFlag { WideCell = 3 }
 
    public enum soliderPosType
    {
        left,
        Right,
        middle,
        spikLine
    }
    /// <summary>
    /// The deco, coin and mine lists are created with each cell, so they start empty rather than
    /// null; the Neighbour links stay null until cells are joined.
    /// </summary>
    public class stCell
    {
        public Vector3 CellPosition;
        public enCellDir CellDirection;
        public enCellType CellType;
		public enCellTheme CellTheme;
        public GameObject CellModel;
        public List<GameObject> m_deco = new List<GameObject>();
        public List<CoinInfo> m_coins = new List<CoinInfo>();
        public List<GameObject> m_mines = new List<GameObject>();
        public int CellFlag=0;
		public GameObject fourStone = null;
        public stCell NeighbourN;
        public stCell NeighbourS;
        public stCell NeighbourE;
        public stCell NeighbourW;		
		public bool isUsing = false;
		public bool isChangeSeeLook = false;
		public bool isShowDeathLine = false;
        public GameObject DecoN;
        public GameObject DecoS;
        public GameObject DecoE;
        public GameObject DecoW;
        public GameObject m_BossAttackList = null;
        public bool Visited;
        public stCell(Vector3 cellPosition, enCellDir cellDirection, enCellType cellType)
        {
            CellPosition = cellPosition;
            CellDirection = cellDirection;
            CellType = cellType;
            CellTheme = enCellTheme.Stone;
            m_BossAttackList = null;
            fourStone = null;
            NeighbourN = null;
			isUsing = false;
			isChangeSeeLook = false;
			isShowDeathLine = false;
            NeighbourS = null;
            NeighbourE = null;
            NeighbourW = null;
            CellFlag = 0;
        }
        
    }
	
	/// <summary>
	/// Runs when the player fails to turn. In the newbie guide the player always dies; otherwise
	/// the health component's return value decides. With mainSource disabled no sound plays, but
	/// the ragdoll check still runs.
	/// </summary>
	public void DeadTurnLeftAndRight2()
	{
		isStumble = false;
		m_stumble = 1.5f;
		if(!isNewBieGuide)
		{
            isDead = playerBlaod.changeDownBlood (0,true,true);
			
		} else {
			isDead = true;
		}
		if(mainSource.enabled)
		{
			if(isMen)
			{
				// Random.Range with int bounds excludes the upper bound, giving 0 to 9, so only 6
				// to 9 pass: the first clip plays four times in ten.
				if(UnityEngine.Random.Range(0,10)>5)
				{
					mainSource.PlayOneShot(m_playDead1, TempRunInfo.SoundVolume);
				} else {
					mainSource.PlayOneShot(m_playDead2, TempRunInfo.SoundVolume);
				}
			} else {
				if(playerName == "diaochan")
				{
					mainSource.PlayOneShot(w_playDead1, TempRunInfo.SoundVolume);
					
				} else {
					mainSource.PlayOneShot(w_playDead2, TempRunInfo.SoundVolume);
				}				
			}
			if(ScenesId == 1 || ScenesId == 3)
			{
				mainSource.PlayOneShot(m_InWeaterDead, TempRunInfo.SoundVolume);
			} else {
				mainSource.PlayOneShot(StoneDead, TempRunInfo.SoundVolume);
			}
		}
		// Each theme lists four cell-direction and heading pairs that end in a ragdoll. The cell
		// directions within a theme are distinct, so at most one fires. An East cell with a North
		// heading kills on Stone but not on Bridge. With no match, m_dieReason is left as it was.
		switch (m_playerCell.CellTheme)
        {
		case enCellTheme.Stone:
			if(m_playerCell.CellDirection == enCellDir.East && m_playerDirection == enCellDir.North)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
	        if (m_playerCell.CellDirection == enCellDir.West && m_playerDirection == enCellDir.South)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
	        if (m_playerCell.CellDirection == enCellDir.North && m_playerDirection == enCellDir.West)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
	        if (m_playerCell.CellDirection == enCellDir.South && m_playerDirection == enCellDir.East)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
			break;
		case enCellTheme.Bridge:
			if(m_playerCell.CellDirection == enCellDir.West && m_playerDirection == enCellDir.North)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
	        if (m_playerCell.CellDirection == enCellDir.South && m_playerDirection == enCellDir.West)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
	        if (m_playerCell.CellDirection == enCellDir.East && m_playerDirection == enCellDir.South)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }
	        if (m_playerCell.CellDirection == enCellDir.North && m_playerDirection == enCellDir.East)
	        {
	            DoRagDoll(true, false, m_splatAudio);
				m_dieReason = "Did not press the steering.";
	        }			
			break;
		}
	}
	/// <summary>
	/// isTwoTimes makes upDateCoinState add 200 instead of 100 per hit, and it makes
	/// killerAndRunNumber pulse twoTimeImg.
	/// </summary>
	public void updateAddFraction()
    {
        booksEf.isWu = true;
		if(!isTwoTimes)
		{
			isTwoTimes = true;
		}
	}
	
	/// <summary>
	/// Acts only when isInvincible is false; otherwise only matiEf.isWu is set. The four listed
	/// players also get the material on a second body renderer, others only on the main one, and
	/// the weapon renderer always changes. Each choice has a high and a low quality set.
	/// TwinkleTime 35, Twinkle and inInvTime then drive the effect.
	/// </summary>
	public void updateHorstKey()
	{
		matiEf.isWu = true;
		if(!isInvincible)
		{
			if(playerName== "diaochan" || playerName == "xiaoqiao" ||playerName == "daqiao" || playerName == "caocao")
			{
				if(PluginInterface.UseQualityHigh())
				{
					playerMeshRender.sharedMaterials = sandInInvincibleMater;
					playerMeshTwoRender.sharedMaterials = sandInInvincibleMater;
				} else {
					playerMeshRender.sharedMaterials = sandInInvincibleMaterLow;
					playerMeshTwoRender.sharedMaterials = sandInInvincibleMaterLow;
				}
				
			} else {
				if(PluginInterface.UseQualityHigh())
				{
					playerMeshRender.sharedMaterials = sandInMaterTwo;
					
				} else {
					playerMeshRender.sharedMaterials = sandInMaterTwoLow;
				}
			}
			if(PluginInterface.UseQualityHigh())
			{
				playerMeshWapRender.sharedMaterials = sandInInvincibleMater;
				
			} else {
				playerMeshWapRender.sharedMaterials = sandInInvincibleMaterLow;
			}
			TwinkleTime  = 35;
			Twinkle = true;
	        
	        inInvTime = StateInvTime ;
			
			isTrfficInvincible = true;
			CreateChangeInvincible(true);
		}
	}
	/// <summary>
	/// Materials are restored when only isTrfficInvincible is set or when both flags are set, but
	/// not when isInvincible is set alone. TwinkleTime becomes 0 when isInvincible holds with the
	/// boss flag or with isTrfficInvincible; otherwise it becomes 2.
	/// </summary>
	public void clierHorstKey()
	{
		if(isTrfficInvincible || isInvincible)
		{
			if(!(isInvincible ) ||(isTrfficInvincible && isInvincible))
			{
				playerMeshRender.sharedMaterials = thisMaterBin;
				playerMeshWapRender.sharedMaterials = thisMaterBinWeapon;
				playerMeshRender.enabled = true;
				playerMeshWapRender.enabled = true;
				if(playerName== "diaochan" || playerName == "xiaoqiao" ||playerName == "daqiao" || playerName == "caocao")
				{
					playerMeshTwoRender.sharedMaterials = thisMaterBinTwo;
					playerMeshTwoRender.enabled = true;
				} 
			}
			
			if((isInvincible && isBossUpdateInviebel) || (isTrfficInvincible && isInvincible))
			{
				TwinkleTime = 0;
				isBossUpdateInviebel = false;
			}else{
				TwinkleTime = 2;
			}
		} 
	}
	public void isBattleBosskill()
	{
		BattleBoss = true;
	}
	
	public void playInvTypAudio()
	{
		if(mainSource.enabled)
		{
			mainSource.PlayOneShot(m_InvTypStart, TempRunInfo.SoundVolume);
			mainSource.PlayOneShot(m_houseSong, TempRunInfo.SoundVolume);
		}
	}
	
	
	/// <summary>
	/// obj must carry a SoliderScript. The else branch covers low quality and also high quality
	/// with mainSource disabled.
	/// </summary>
	public void upDateCoinState(GameObject obj,Vector3 posa)
    {
        if (PluginInterface.UseQualityHigh() && mainSource.enabled)
		{
            if (UnityEngine.Random.Range(0, 10) > 5)
            {
               	UnityEngine.Debug.Log(mainSource);
                mainSource.PlayOneShot(m_chingAudio, TempRunInfo.SoundVolume);
            }  else {
            	UnityEngine.Debug.Log(mainSource);
                mainSource.PlayOneShot(m_chingAudio1, TempRunInfo.SoundVolume);
            }
            if (isMen)
            {
                if (UnityEngine.Random.Range(0, 10) > 5)
                {
                    mainSource.PlayOneShot(m_AttackAudio, TempRunInfo.SoundVolume);
                }
                else
                {
                    mainSource.PlayOneShot(m_AttackAudio1, TempRunInfo.SoundVolume);
                }
            }
        }
		else
        {
            // Cancelling and re-arming the 0.2 s Invoke keeps the loop running while hits come
            // less than 0.2 s apart; it ends 0.2 s after the last hit.
            if (!m_goldCollectSound.isPlaying || !m_goldCollectSound.loop)
            {
                m_goldCollectSound.volume = TempRunInfo.SoundVolume;
                m_goldCollectSound.loop = true;
                m_goldCollectSound.Play();
            }
            CancelInvoke("stopGoldCollectSound");
            Invoke("stopGoldCollectSound", 0.2f);
        }
        // Outside the guide a distance of 350 becomes 450, or 550 while isTwoTimes is set.
        isExpKillEnemy = true;
		if(!isNewBieGuide)
		{
			if(isTwoTimes)
			{
				m_playerDist += 200;
			} else {
				m_playerDist += 100;
			}
		}
		string content = string.Empty;
		sF.isSmer = false;
		isBattleEffectsPlay = false;
		
		
        // The animation starts only if not already flagged as playing; a run speed of 20 gives
        // battleTime 1 + 0.4 = 1.4.
        if(!isPlayingAnm)
        {
            isPlayingAnm = true;
			battleTime = 1+ m_playerRunSpeed*0.02f;
			m_player.animation.Play("tooBattle");
		}
		obj.GetComponent<SoliderScript>().CountentSolider(m_PlayerSpeed,content);
		m_coinsCollected ++;
		if(!isInvincible)
		{
			playerBlaod.changeUpAnger();
		}
    }

    /// <summary>
    /// On low quality, clearing loop lets the current play-through of the clip finish instead of
    /// repeating.
    /// </summary>
    void stopGoldCollectSound()
    {
        if (!PluginInterface.UseQualityHigh())
        {
            m_goldCollectSound.loop = false;
        }
    }
}
