/*
 * Routes the player's contacts, by the other object's name alone, to the csTempleRun on the scene
 * object "prefab_TempleRun". Trigger contacts handle two kinds of object. Pickups are destroyed
 * with a sound and a csTempleRun call, and boss attacks call isDuckOverDead with an attacker code
 * and an all-area flag. Collision contacts branch on freTemp.isInvincible: normally obstacles call
 * the death handlers unless isTrfficInvincible is set, and while invincible most obstacles and
 * attacks are just destroyed. Awake must find that object before Update or any contact runs.
 */
using UnityEngine;

public class playerCellSet : MonoBehaviour {
	
	private GameObject freTempleRun;
	private int groundLayerId = -1;
	public GameObject m_playerDust;
	public GameObject m_playerEffecte;
	public bool isEffectOpen;
	private GameObject effectBattle;
	
	public GameObject m_playMan;
	
	public int forSexType =1;
	
	public AudioClip m_playDide1;
	public AudioClip m_playDide2;
	public AudioClip m_playAttack1;
	public AudioClip m_playAttack2;
	public AudioClip m_playInjunr1;
	public AudioClip m_playInjunr2;
	
	public AudioClip w_playDide1;
	public AudioClip w_playDide2;
	public AudioClip w_playAttack1;
	public AudioClip w_playAttack2;
	public AudioClip w_playInjunr1;
	public AudioClip w_playInjunr2;
	
	public AudioClip playGetPorp;
	public AudioClip houseRun;
	
	private csTempleRun freTemp;
	
	void Awake()
	{
		groundLayerId = LayerMask.NameToLayer("solderDins");
		
		freTempleRun = GameObject.Find("prefab_TempleRun");
		freTemp = (csTempleRun)freTempleRun.GetComponent(typeof(csTempleRun));
		
	}
	
	void Update()
	{
		// Calls isHalfBrokenDead on every frame the player stays below local y -1.1, not just
		// once.
		if(freTemp.m_player.transform.localPosition.y < -1.1f)
		{
			freTemp.isHalfBrokenDead();
		}
	}

	void OnTriggerEnter(Collider myCollision) 
	{
		// Trigger handling does not check isInvincible, so pickups and boss attacks here apply in
		// either state.
		if(myCollision.gameObject.name == "m_jiu(Clone)")
		{
			Destroy(myCollision.gameObject);
			freTemp.mainSource.PlayOneShot(playGetPorp,TempRunInfo.SoundVolume);
			
			freTemp.updateAddAnger();
			
		}
		else if(myCollision.gameObject.name == "m_chaeken(Clone)")
		{
			Destroy(myCollision.gameObject);
			freTemp.mainSource.PlayOneShot(playGetPorp,TempRunInfo.SoundVolume);
			freTemp.updateAddBlood(false);
		}
		else if(myCollision.gameObject.name == "m_Fraction(Clone)")
		{
			Destroy(myCollision.gameObject);
			freTemp.mainSource.PlayOneShot(playGetPorp,TempRunInfo.SoundVolume);
			freTemp.updateAddFraction();
		}
		else if(myCollision.gameObject.name == "m_horstKey(Clone)")
		{
			Destroy(myCollision.gameObject);
			freTemp.mainSource.PlayOneShot(playGetPorp,TempRunInfo.SoundVolume);
			freTemp.updateHorstKey();
		}
		else if(myCollision.gameObject.name == "m_BossPorp(Clone)")
		{
			Destroy(myCollision.gameObject);
			freTemp.mainSource.PlayOneShot(playGetPorp,TempRunInfo.SoundVolume);
			freTemp.isBattleBosskill();
		}
		else if( myCollision.gameObject.name == "bossBattleCard(Clone)" || myCollision.gameObject.name == "qiao_BossCellAttack(Clone)" ||
			myCollision.gameObject.name == "menghuo_SmallAttack(Clone)"|| myCollision.gameObject.name == "caocaoSmill(Clone)" )
		{
			// Unity's Destroy defers removal to the end of the frame, so the name is still
			// readable in the switch below.
			Destroy(myCollision.gameObject);
			switch(myCollision.gameObject.name)
			{
				case "bossBattleCard(Clone)":
					// The first argument takes a distinct code for each attacker group, with 0
					// used for track obstacles; the bool is true for the all-area variants below.
					freTemp.isDuckOverDead(2,false);
				break;
				case "caocaoSmill(Clone)":
					freTemp.isDuckOverDead(1,false);
				break;
				case "qiao_BossCellAttack(Clone)":
					freTemp.isDuckOverDead(3,false);
				break;
				case "menghuo_SmallAttack(Clone)":
					freTemp.isDuckOverDead(4,false);
				break;
				
			}
		}
		else if(myCollision.gameObject.name == "bossBattleAllCell(Clone)"||myCollision.gameObject.name == "qiao_BossAttackAll(Clone)"||
			
			myCollision.gameObject.name == "caocaoBig(Clone)")
		{
			Destroy(myCollision.gameObject);
			switch(myCollision.gameObject.name)
			{
				case "bossBattleAllCell(Clone)":
					freTemp.isDuckOverDead(2,true);
				break;
				case "caocaoBig(Clone)":
					freTemp.isDuckOverDead(1,true);
				break;
				case "qiao_BossAttackAll(Clone)":
					freTemp.isDuckOverDead(3,true);
				break;
				
			}
		}

	}
	
	void OnCollisionEnter(Collision myCollision) 
	{
		// While not invincible, hazards call the death handlers unless freTemp.isTrfficInvincible
		// is set; turn pieces and deadObjectOver ignore that flag.
		if(freTemp.isInvincible == false)
		{
			if(myCollision.gameObject.name == "deadObject" || myCollision.gameObject.name == "Bridge.deadObject") 
			{
				DestroyObject (myCollision.gameObject);
				if(freTemp.isTrfficInvincible == false)
				{
					freTemp.isDuckOverDead(0, false);
				}
				
				
			}
			else if(myCollision.gameObject.name == "deadObjectOx")
			{
				Destroy(myCollision.gameObject);
				
				if(freTemp.isTrfficInvincible == false)
				{
					freTemp.isDuckOverDead(0, true);
				}
			}
			else if(myCollision.gameObject.name == "bigStone")
			{
				// Unlike the other obstacles, this script does not destroy bigStone; it calls
				// freTemp.DistroyStone instead.
				freTemp.DistroyStone();
				if(freTemp.isTrfficInvincible == false)
				{
					freTemp.isDuckOverDead(0, true);
				}
					
					
			}
			else if(myCollision.gameObject.name == "menghuo_BigAttackAll(Clone)")
			{
				Destroy(myCollision.gameObject);
				switch(myCollision.gameObject.name)
				{
					case "menghuo_BigAttackAll(Clone)":
						freTemp.isDuckOverDead(4,true);
					break;
					
				}
			}
			else if(myCollision.gameObject.name == "deadObjectOver")
			{
				Destroy(myCollision.gameObject);
				freTemp.isHalfBrokenDead();
				
				
			}
			else if(myCollision.gameObject.name == "jump.Obst" || myCollision.gameObject.name == "Bridge.jump.Obst") 
			{
				Destroy(myCollision.gameObject);
				if(freTemp.isTrfficInvincible == false)
				{
					freTemp.isJumpOverDead(0, false);
				}
				
			}
			else if(myCollision.gameObject.name == "Bridge.TurnOnRigthAndLeft" || myCollision.gameObject.name == "TurnOnRigthAndLeft")
			{
				freTemp.isHalfBrokenDead();
			}
			else if(myCollision.gameObject.name == "TurnLeftRight")
			{
				freTemp.DeadTurnLeftAndRight();
			}
			else if(myCollision.gameObject.name == "TurnLeftRight2")
			{
				freTemp.DeadTurnLeftAndRight2();
			}
			else if(myCollision.gameObject.name.StartsWith("GOLD"))
			{
			
				(myCollision.gameObject.GetComponent<CapsuleCollider>() as Collider).enabled = false;
				// The coin's capsule collider is disabled before this call, so that coin raises no
				// further collisions.
				freTemp.upDateCoinState(myCollision.gameObject,myCollision.gameObject.transform.position);
			}
			else if(myCollision.gameObject.name == "turnTdeadObject")
			{
				freTemp.ColiderDead();	
			}
			else if(myCollision.gameObject.name == "ColliderCube1")
			{
				if(myCollision.gameObject.transform.parent.name != null)
				{
					// Passes the name of the cube's parent, not of the cube itself.
					freTemp.SelectMyPlayCell(myCollision.gameObject.transform.parent.name);
					
				}
				
			}
		}
		else
		{
			// While invincible, coins are still collected and obstacles and boss attacks are
			// destroyed without penalty. Jump obstacles play the pickup sound, and turn pieces and
			// deadObjectOver still call isHalfBrokenDead.
			if(myCollision.gameObject.name.StartsWith("GOLD"))
			{
			
				(myCollision.gameObject.GetComponent<CapsuleCollider>() as Collider).enabled = false;
				freTemp.upDateCoinState(myCollision.gameObject,myCollision.gameObject.transform.position);
			}
			else if(myCollision.gameObject.name == "deadObject" || myCollision.gameObject.name == "Bridge.deadObject" || myCollision.gameObject.name == "bigStone"  || myCollision.gameObject.name == "deadObjectOx")
			{
				Destroy(myCollision.gameObject);
			}
			else if(myCollision.gameObject.name == "Bridge.TurnOnRigthAndLeft" || myCollision.gameObject.name == "TurnOnRigthAndLeft")
			{
				freTemp.isHalfBrokenDead();
			}
			else if(myCollision.gameObject.name == "deadObjectOver")
			{
				Destroy(myCollision.gameObject);
				freTemp.isHalfBrokenDead();
				
				
			}
			else if(myCollision.gameObject.name == "bossBattleCard(Clone)" || myCollision.gameObject.name == "bossBattleAllCell(Clone)"||
				myCollision.gameObject.name == "qiao_BossAttackAll(Clone)"||myCollision.gameObject.name == "qiao_BossCellAttack(Clone)"
				||myCollision.gameObject.name == "menghuo_BigAttackAll(Clone)"||myCollision.gameObject.name == "menghuo_SmallAttack(Clone)"||
				myCollision.gameObject.name == "caocaoBig(Clone)"||myCollision.gameObject.name == "caocaoSmill(Clone)")
			{
				Destroy(myCollision.gameObject);
			}
			else if(myCollision.gameObject.name == "jump.Obst" || myCollision.gameObject.name == "Bridge.jump.Obst")
			{
				
				freTemp.mainSource.PlayOneShot(playGetPorp,TempRunInfo.SoundVolume);
				Destroy(myCollision.gameObject);
				
				
			}
			else if(myCollision.gameObject.name == "ColliderCube1")
			{
				if(myCollision.gameObject.transform.parent.name != null)
				{
					freTemp.SelectMyPlayCell(myCollision.gameObject.transform.parent.name);
					
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Shows or hides the dust object through NGUITools.SetActive; getDustStust reports its current
	/// active flag.
	/// </summary>
	public void clearDust()
	{
		NGUITools.SetActive(m_playerDust,false);
	}
	
	public void openDust()
	{
		NGUITools.SetActive(m_playerDust,true);
	}
	public bool getDustStust()
	{
		return m_playerDust.active;
	}
	
	public void changeEffect(bool isEffect)
	{
	}
}
