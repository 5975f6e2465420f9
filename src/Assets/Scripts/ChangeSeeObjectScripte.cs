/*
 * Moves a camera look-target object toward an anchor chosen by SeeType and by whichever state flag
 * outside code has set. On arrival it clears that flag, snaps to an anchor and reports to
 * csTempleRun through ChangeSeeLookObject. stopChangeFristLook starts the return to the main
 * anchor.
 */
using UnityEngine;
using JalriTo.Board;
public class ChangeSeeObjectScripte : MonoBehaviour {
	public GameObject LookObjectSee;
	public GameObject LookRightObjectSee;
	public GameObject BossLookAt;
	Vector3 Taget;//目标
	GameObject CsTempleRun;
	csTempleRun csTemple;
	public GameObject InvinciBleLookOb;
	public int SeeType = 0;
	public bool stateChange = false;
	public bool InvincibleState = false;
	public bool cellBackFristLook = false;

	public bool BossState = false;
	public bool isCallBackeSee = false;


	void Awake()
	{
		// prefab_TempleRun must exist by Awake, because every arrival handler calls into it.
		CsTempleRun = GameObject.Find ("prefab_TempleRun");
		csTemple = (csTempleRun)(CsTempleRun.GetComponent (typeof(csTempleRun)));
	}
	void LateUpdate () {
		// SeeType 0 always aims at the main anchor. SeeType 1 checks stateChange, then invincible,
		// then the return flags, then boss; if no flag is set, Taget keeps last frame's value.
		switch (SeeType) {
			case 0:
				Taget = LookObjectSee.transform.position;
				break;
			case 1:
			if(stateChange == true){
				 Taget = LookRightObjectSee.transform.position;
			}else if(InvincibleState == true){
				Taget = InvinciBleLookOb.transform.position;
			}else if(cellBackFristLook == true || isCallBackeSee == true){
				Taget = LookObjectSee.transform.position;
			}else if(BossState == true){
				Taget = BossLookAt.transform.position;
			}
				break;	
					


		}
		if (stateChange == true) {

			// The object moves at 3 units per second; 4 when invincible. The equality test works
			// because MoveTowards returns the target exactly once it is within one step.
			transform.position = Vector3.MoveTowards (transform.position, Taget, 3 * Time.deltaTime);
			if (transform.position == Taget) {
				ChangeTrue ();
			}
		}
		if (InvincibleState == true) {
			transform.position = Vector3.MoveTowards (transform.position , Taget , 4 * Time.deltaTime);
			if(transform.position == Taget){
				ChangeTrueInvincible();
			}
		}

		if (cellBackFristLook == true) {
			transform.position = Vector3.MoveTowards (transform.position, Taget, 3 * Time.deltaTime);
			if (transform.position == Taget) {
				ChangeCellBackInv();
			}
		}
		if (BossState == true) {
			// The boss move cancels the invincible and first-look moves, but those have already
			// run for this frame.
			InvincibleState = false;
			cellBackFristLook = false;
			transform.position = Vector3.MoveTowards (transform.position, Taget, 3 * Time.deltaTime);
			if (transform.position == Taget) {
				ChangeTrueBoss();
			}
		}
		if (isCallBackeSee == true) {
			transform.position = Vector3.MoveTowards (transform.position, Taget, 3 * Time.deltaTime);
			if (transform.position == Taget) {
				CreateBossStopChange();
			}
		}

	}
	void CreateBossStopChange()
	{
		isCallBackeSee = false;
		this.transform.position = LookObjectSee.transform.position;
	}
	public void stopChangeFristLook()
	{
		isCallBackeSee = true;
	}
	void ChangeTrueBoss()
	{
		BossState = false;
		this.transform.position = BossLookAt.transform.position;
		csTemple.ChangeSeeLookObject (true);
	}
	void ChangeCellBackInv()
	{
		cellBackFristLook = false;
		this.transform.position = LookObjectSee.transform.position;
		csTemple.ChangeSeeLookObject (true);
	}
	void ChangeTrueInvincible()
	{
		InvincibleState = false;
		csTemple.ChangeSeeLookObject (true);
	}
	/// <summary>
	/// SeeType 0 reports true and jumps to the right anchor; SeeType 1 reports false and jumps back
	/// to the main anchor.
	/// </summary>
	void ChangeTrue()
	{
		stateChange = false;
		switch (SeeType) {
		case 0:
			csTemple.ChangeSeeLookObject (true);
			this.transform.position = LookRightObjectSee.transform.position;
			break;
		case 1:
			csTemple.ChangeSeeLookObject (false);
			this.transform.position = LookObjectSee.transform.position;
			break;	
		}



	}
}
