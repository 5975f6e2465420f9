/*
 * Drives two bars, Blood and Anger, whose localScale.x Update eases each frame toward the targets
 * bloodVolume and AngerVolume, both held at or below 204 by the methods that raise them. The
 * public methods mostly just move these targets and raise flags, and Update does the animation.
 * When the anger bar fills, an invincible phase starts on the csTempleRun found on playerSense:
 * its run speed is saved and may be ramped toward 30, and InvinTime counts down until
 * clearAngerLine resets everything. Awake must run first, because it reads the upgrade levels and
 * caches that csTempleRun.
 */
using UnityEngine;

public class playerBlaodScripte : MonoBehaviour {
	
	public GameObject Blood;
	public GameObject Anger;
	public GameObject playerSense;
	
	public GameObject m_lookObject;
	
	/// <summary>
	/// Target health; it starts at 204, AddBlood clamps it to 204, and Update moves Blood's x scale
	/// toward it.
	/// </summary>
	private float bloodVolume = 204;
	private bool isInvin;
	
	/// <summary>
	/// Upgrade-based duration that clearAngerLine copies back into InvinTime after each invincible
	/// phase.
	/// </summary>
	private float StateInvinTime = 20f;
	public float InvinTime = 20f;
	
	private float AngerVolume;
	
	/// <summary>
	/// Per-frame growth step of Anger's x scale and the amount changeUpAnger adds; at 2.04, 100
	/// calls take AngerVolume from 0 to 204.
	/// </summary>
	private float soliderNum;
	/// <summary>
	/// Per-second rate of both blood animations and the amount a normal AddBlood heals; set by
	/// RetryBlaod.
	/// </summary>
	private float bloodNum;
	private float AngerNum;
	
	public bool isPlayBlood;
	
	private float speed;
	private float m_updateToSpeed;
	
	public bool isAddBlood;
	private bool isAddAnger;
	private bool isPlayAnger;
	
	/// <summary>
	/// Speed ramp mode read by Update: 0 idle, 1 easing from speed toward m_updateToSpeed, 2 easing
	/// back toward speed.
	/// </summary>
	private int isUpdataSpeed = 0;
	
	private float updateSpeedTime;
	
	private GameObject blaodPanel;
	
	/// <summary>
	/// Invincibility ends when InvinTime falls to this value rather than zero, so a 20 s setting
	/// lasts about 18 s of unpaused time.
	/// </summary>
	private float INVINCIBLE_TIME_CORRECTION = 2;
	
	private SmoothFollow sF;
	
	private csTempleRun mainPlay;
	
	void Awake(){
		Anger.transform.localScale = Anger.transform.localScale - new Vector3(204,0,0);
		soliderNum = 2.04f;
		
		RetryBlaod();
		
		sF = (SmoothFollow)GameObject.Find("Main Camera").GetComponent(typeof(SmoothFollow));
		
		m_lookObject.AddComponent<MoveUIPanel>();
		
		
		m_lookObject.GetComponent<MoveUIPanel>().panelTyp = 1;

		
		mainPlay = (csTempleRun)playerSense.GetComponent(typeof(csTempleRun));
	}
	
	/// <summary>
	/// Reads the shop upgrade entries: id "1" sets bloodNum, id "2" sets AngerNum and id "5" sets
	/// both invincibility times. A missing id or a level outside "0" to "5" leaves the field as it
	/// was; bloodNum and AngerNum start at 0, the times at 20.
	/// </summary>
	public void RetryBlaod()
	{

		for(int i=0;i<TempRunInfo.shopPorp.porpUpLevelList.Count;i++)
		{
			ShopUpLevelItem item = TempRunInfo.shopPorp.porpUpLevelList[i];
			if(item.PorpId == "1")
			{
				switch(item.PorpLevel)
				{
					case "0":
						bloodNum = 40.8f;
					break;
					case "1":
						bloodNum = 61.2f;
					break;
					case "2":
						bloodNum = 71.4f;
					break;
					case "3":
						bloodNum = 81.6f;
					break;
					case "4":
						bloodNum = 102f;
					break;
					case "5":
						bloodNum = 122.4f;
					break;
					
				}
			}
			if(item.PorpId == "2")
			{
				switch(item.PorpLevel)
				{
					case "0":
						AngerNum= 40.8f;
					break;
					case "1":
						AngerNum= 61.2f;
					break;
					case "2":
						AngerNum= 71.4f;
					break;
					case "3":
						AngerNum= 81.6f;
					break;
					case "4":
						AngerNum= 91.8f;
					break;
					case "5":
						AngerNum= 102f;
					break;
					
				}
			}
			
			if(item.PorpId == "5")
			{
				switch(item.PorpLevel)
				{
					case "0":
						InvinTime= 10f;
						StateInvinTime= 10f;
					break;
					case "1":
						InvinTime= 12f;
						StateInvinTime= 12f;
					break;
					case "2":
						InvinTime= 14f;
						StateInvinTime= 14f;
					break;
					case "3":
						InvinTime= 16f;
						StateInvinTime= 16f;
					break;
					case "4":
						InvinTime= 18f;
						StateInvinTime= 18f;
					break;
					case "5":
						InvinTime= 20f;
						StateInvinTime= 20f;
					break;
					
				}
			}
			
		}	
	}
	
	void Update () {
		if(isPlayBlood == true)
		{
			if(Blood.transform.localScale.x > bloodVolume)
			{
				// The step scales with width only when the target is exactly 0 and the width is at
				// least about 33.3. For example, width 150 gives s = 4.5, so the bar drains 4.5
				// times faster; otherwise s is 1.
				float s = Blood.transform.localScale.x * 0.03f;
				if(s < 1f || bloodVolume != 0){
					s = 1f;
				}
				Blood.transform.localScale = Blood.transform.localScale - new Vector3(bloodNum * Time.deltaTime*s,0,0);
			}
			else
			{
				isPlayBlood = false;
			}
		}
		
		if(isAddBlood == true)
		{
			// Healing stops at 204 or once the bar reaches bloodVolume, whichever comes first.
			if(Blood.transform.localScale.x < 204)
			{
				if(bloodVolume > Blood.transform.localScale.x)
				{
					Blood.transform.localScale = Blood.transform.localScale + new Vector3(bloodNum * Time.deltaTime,0,0);
				}
				else
				{
					isAddBlood = false;
				}
			}
			else
			{
				isAddBlood = false;
			}
		}
		
		
		// Invincibility, anger and speed ramp logic is frozen while mainPlay.isPlayGameControl is
		// true.
		if(!mainPlay.isPlayGameControl)
		{
			if(isInvin == true)
			{
				// The invincibility clock pauses while mainPlay.isAngerUse is set.
				if(!mainPlay.isAngerUse)
				{
					InvinTime -= Time.deltaTime;;
				}
				
				// Requiring mode 0 keeps the end from firing during a ramp-up. clearAngerLine
				// already restores the saved run speed, so the mode 2 set below usually finds no
				// gap and drops back to 0 on the next frame.
				if((InvinTime<= INVINCIBLE_TIME_CORRECTION)&&(isUpdataSpeed == 0))
				{
					mainPlay.clierHorstKey();
					mainPlay.InvincibleUpdateSpeed = true;
					mainPlay.InvincibleChangeSee = false;
					mainPlay.isInvincibleSeePrint = false;
					clearAngerLine();
					
					if(!mainPlay.isBossBattle)
					{
						mainPlay.isInvincibleChangeSee(false);
					}
					isUpdataSpeed = 2;	
					
				}
			}
			
			if(isPlayAnger)
			{
				
				if(AngerVolume > Anger.transform.localScale.x)
				{
					// Grows by a fixed amount per frame, not scaled by Time.deltaTime, so the fill
					// speed follows the frame rate.
					Anger.transform.localScale = Anger.transform.localScale + new Vector3(soliderNum,0,0);
				}
				else
				{
					isPlayAnger = false;
				}
				
				// Outside a boss battle, a full bar saves the current run speed, starts ramp mode
				// 1 toward 30 and increments Matchless; in a boss battle the bar is simply
				// emptied.
				if(AngerVolume >= 204 && isInvin == false)
				{
					if(!mainPlay.isBossBattle)
					{
						isInvin = true;
						mainPlay.isInvincible = true;
						
						mainPlay.isStumble = true;
						mainPlay.m_stumble = 1.4f;
						
						speed = mainPlay.m_playerRunSpeed;
						mainPlay.Matchless ++;
						m_updateToSpeed = 30f;
						isUpdataSpeed = 1;
						
						mainPlay.CreateChangeInvincible(true);
						
						mainPlay.playInvTypAudio();
					}
					else
					{
						clearAngerLine();
					}
					
					
				}
			}
			
			if(isAddAnger == true)
			{
				if(AngerVolume > Anger.transform.localScale.x)
				{
					Anger.transform.localScale = Anger.transform.localScale + new Vector3(soliderNum,0,0);
				}
				else
				{
					isAddAnger = false;
				}
				
				// Unlike the block above, this entry skips the boss check, Matchless and the speed
				// ramp. AddAnger sets isPlayAnger when it fills the bar, and that block runs
				// first, so it usually starts invincibility before this one is reached.
				if(AngerVolume >= 204 && isInvin == false)
				{
					isInvin = true;
					mainPlay.isInvincible = true;
					
					mainPlay.isStumble = true;
					mainPlay.m_stumble = 1.4f;
					
					speed = mainPlay.m_playerRunSpeed;
					m_updateToSpeed = 30f;
					mainPlay.CreateChangeInvincible(true);
					
					mainPlay.playInvTypAudio();
				}
			}
			
			if(isUpdataSpeed == 1)
			{
				if(Mathf.Abs(mainPlay.m_playerRunSpeed - m_updateToSpeed) > 0)
				{
					float m_s = Mathf.Sign((m_updateToSpeed - speed));
					// Adds half the original gap per second, so the change takes about 2 s; for
					// example, going from 10 to 30 adds 10 per second. When the sign of the
					// remaining gap flips, the step has overshot, so the speed snaps to the target
					// and the mode ends.
					mainPlay.m_playerRunSpeed += Mathf.Abs(speed - m_updateToSpeed) / 2*Time.deltaTime * m_s;
					if(Mathf.Sign(m_updateToSpeed - mainPlay.m_playerRunSpeed) != m_s)
					{
						isUpdataSpeed = 0;
						mainPlay.m_playerRunSpeed = m_updateToSpeed;
					}
				}
				else
				{
					isUpdataSpeed = 0;
				}
			}
			else if(isUpdataSpeed == 2)
			{
				if(Mathf.Abs(mainPlay.m_playerRunSpeed - speed) > 0)
				{
					// Mirrors mode 1, easing from m_updateToSpeed back to the saved speed.
					float m_s = Mathf.Sign((speed - m_updateToSpeed));
					
					mainPlay.m_playerRunSpeed += Mathf.Abs(speed - m_updateToSpeed) / 2*Time.deltaTime*m_s;
					if(Mathf.Sign(speed - mainPlay.m_playerRunSpeed) != m_s)
					{
						isUpdataSpeed = 0;
						mainPlay.m_playerRunSpeed = speed;
					}
				}
				else
				{
					isUpdataSpeed = 0;
				}
			}
		}	
	}
	
	public void ChangeInvin()
	{
		mainPlay.Twinkle = true;
	}
	
	/// <summary>
	/// Empties the anger bar and ends invincibility: it restores InvinTime from StateInvinTime,
	/// clears stumbling, sets the run speed to the value held in speed and stops any ramp.
	/// </summary>
	public void clearAngerLine()
	{
		Anger.transform.localScale = new Vector3(0,20,1f);
		isInvin = false;
		InvinTime = StateInvinTime;
		
		AngerVolume = 0;
		
		mainPlay.isInvincible = false;
		
		mainPlay.m_stumble = 0f;
		mainPlay.isStumble = false;
		
		mainPlay.m_playerRunSpeed = speed;
		isAddAnger = false;
		
		
		isUpdataSpeed = 0;
		updateSpeedTime = 0f;
		
		
		mainPlay.Twinkle = true;
	}
	
	public void clearBloodLine()
	{
		bloodVolume = 204;
		Blood.transform.localScale = new Vector3(204,20,1f);
	}
	
	/// <summary>
	/// Ignored while invincible; it clamps at 204 and starts the per-frame fill, whose full-bar
	/// check in Update can start invincibility.
	/// </summary>
	public void changeUpAnger()
	{
		if(isInvin == false)
		{
			isPlayAnger = true;
			AngerVolume += soliderNum;
			if(AngerVolume > 204)
			{
				AngerVolume = 204;
			}
		}

	}
	
	/// <summary>
	/// Ignored while a heal is animating or health is already 204. A prop heal fills to 204 and
	/// sets Twinkle; otherwise bloodNum is added and clamped, so 150 + 71.4 gives 204.
	/// </summary>
	public void AddBlood(bool isPorp)
	{
		if(isAddBlood == false)
		{
			if(bloodVolume < 204)
			{
				isAddBlood = true;
				if(isPorp)
				{
					ChangeInvin();
					bloodVolume = 204;
				}
				else
				{
					bloodVolume += bloodNum;
					if(bloodVolume > 204)
					{
						bloodVolume = 204;
					}
				}
			}
			
		}
	}
	
	
	/// <summary>
	/// Ignored while an anger fill is running, while invincible, or when the bar is full. isAll
	/// adds 204, which always fills the bar, and a full bar also sets isPlayAnger so Update starts
	/// invincibility.
	/// </summary>
	public void AddAnger(bool isAll)
	{
		if(isAddAnger == false)
		{
			if(isInvin == false)
			{
				if(AngerVolume < 204)
				{
					isAddAnger = true;
					if(isAll)
					{
						AngerVolume += 204;
					}
					else
					{
						AngerVolume += AngerNum;
					}
					
					if(AngerVolume >= 204)
					{
						AngerVolume = 204;
						isPlayAnger = true;
					}
				}
			}
			
		}
	}
	
	/// <summary>
	/// Returns true once bloodVolume is at or below zero. isAll drains everything; otherwise num
	/// picks the heavier table and s picks the entry, with 0 taking a default. Any s outside 0 to 4
	/// deals no damage but still starts the drain. For example, from 204 with num false and s 4,
	/// each hit deals 102: the first hit returns false and the second returns true.
	/// </summary>
	public bool changeDownBlood(int s,bool isAll,bool num)
	{
		float hurtNum = 0;
		
		isPlayBlood = true;
		mainPlay.isExpInjured = true;
		if(isAll)
		{
			bloodVolume -= bloodVolume;
		}
		else
		{
			if(num)
			{
				if(s != 0)
				{
					switch(s)
					{
						case 1:
							hurtNum = 102f;
						break;
						case 2:
							hurtNum = 102f;
						break;
						case 3:
							hurtNum = 142.8f;
						break;
						case 4:
							hurtNum = 142.8f;
						break;
						
					}
				}
				else
				{
					hurtNum = 102f;
				}
				bloodVolume -= hurtNum;
			}
			else
			{
				if(s != 0)
				{
					switch(s)
					{
						case 1:
							hurtNum = 61.2f;
						break;
						case 2:
							hurtNum = 71.4f;
						break;
						case 3:
							hurtNum = 71.4f;
						break;
						case 4:
							hurtNum = 102f;
						break;
						
					}
				}
				else
				{
					hurtNum = 71.4f;
				}
				bloodVolume -= hurtNum;
			}
		}
		
		
		if(bloodVolume > 0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

}
