/*
 * Drives a soldier that is knocked away. A stone hit, or a direct call to CountentSolider, picks a
 * random sound, direction and animation and sets isCollider. Update then plays that animation
 * once, launches the body upward and moves it every frame until a three-second timer clears the
 * flag. Start must run first, because CountentSolider plays its sound through the csTempleRun
 * component that Start looks up.
 */
using UnityEngine;

public class SoliderScript : MonoBehaviour {
	public enum enSoliderAnimations{
		death1,
		death2,
		death3,
		Flying
	}
	
	public enum enSoliderDir {
		Left, 
		Right,
		Middle
	}
	
	private enSoliderAnimations enAnimat;
	public bool isCollider = false;
	private enSoliderDir enDir = enSoliderDir.Middle;
	private float RunSpeed;


    public AudioClip HelpSong;
    public AudioClip HelpSong1;
    public AudioClip HelpSong2;
    
    private GameObject TempRun;
    private bool isDestryTime;
    private csTempleRun cs;
    public GameObject yingzi;


	/// <summary>
	/// Base step per frame. Translate is not scaled by Time.deltaTime, so speed follows the frame
	/// rate. For example, Left at RunSpeed 10 moves 0.09 sideways and 0.24 back each frame.
	/// </summary>
	private float offSet = 0.06f;
	
	
	private float DestryTimeGame = 3;
	
	void Start () {
        TempRun = GameObject.Find("prefab_TempleRun");
        cs = (csTempleRun)TempRun.GetComponent(typeof(csTempleRun));
        
	}
	
	void Update () {
		if (isCollider) {
					// The idle check makes this block run once. After Play, idle is no longer
					// playing, so the animation start and the upward velocity of 7 happen only
					// once.
					if (transform.gameObject.animation.IsPlaying("idle")) {
						switch(enAnimat) {
							case enSoliderAnimations.death1:
							transform.gameObject.animation.Play("death1");				
							break;
						
							case enSoliderAnimations.death2:
							transform.gameObject.animation.Play("death2");			
							break;
							
							case enSoliderAnimations.death3:
							transform.gameObject.animation.Play("death3");					
							break;
							
							case enSoliderAnimations.Flying:
							transform.gameObject.animation.Play("Flying");				
							break;
						}
						transform.rigidbody.velocity  = new Vector3(0,7,0);
					}
			switch(enDir) {
				case enSoliderDir.Left:
				transform.Translate(Vector3.left * offSet * 1.5f);
				transform.Translate(Vector3.back * (offSet * RunSpeed * 0.4f));
				
				break;
				
				
				case enSoliderDir.Right:
				transform.Translate(Vector3.right * offSet * 1.5f);
				transform.Translate(Vector3.back * (offSet * RunSpeed * 0.4f));
				
				break;
				
				
				case enSoliderDir.Middle:
				// Middle uses only 0.05 of the run-speed share. At speed 10 it moves 0.03 back and
				// 0.09 up each frame.
				transform.Translate(Vector3.back * (offSet * RunSpeed * 0.05f));
				transform.Translate(Vector3.up * offSet * 1.5f);
				
				break;
			}
		}
		
		if (isCollider) {
			DestryTimeGame -= Time.deltaTime;
			// After three seconds the flag clears and the timer refills, so movement stops until
			// the next hit.
			if (DestryTimeGame <= 0) {
				isCollider = false;
				DestryTimeGame = 3;
			}
		}
	}
	
	
    public void openYingzi() {
         NGUITools.SetActive(yingzi, true);
    }
     
    
    
	public void resetColliderFlag() {
		isCollider = false;
		transform.rigidbody.velocity = new Vector3(0,0,0);
		transform.localPosition = new Vector3(0,-9999,0);
	}
	
	
	public void CountentSolider(float playSpeed,string soliderPos) {
		// Integer Random.Range excludes its upper bound, so this gives 1 to 3 and picks one of
		// three clips.
		int randNum =Random.Range(1,4);
		 if (PluginInterface.UseQualityHigh()) {
		switch (randNum) {
			case 1: 
			cs.mainSource.PlayOneShot(HelpSong,TempRunInfo.SoundVolume);
			
			break;
			
			case 2:
			cs.mainSource.PlayOneShot(HelpSong1,TempRunInfo.SoundVolume);
			
			break;
			
			case 3:
			cs.mainSource.PlayOneShot(HelpSong2,TempRunInfo.SoundVolume);
			break;
		}
		}
	 
		 RunSpeed = playSpeed;
		int randNum2 = Random.Range(0,11);
		
		// The roll gives eleven values: 0-2 is Left, 3-5 is Right and 6-10 is Middle, so Middle
		// comes up 5 times in 11.
		if (randNum2 < 3) {
			enDir = enSoliderDir.Left;
		} else if (randNum2 >= 3 && randNum2  < 6)  {
			enDir = enSoliderDir.Right;
		} else if (randNum2  >= 6) {
			enDir = enSoliderDir.Middle;
		}
		
		int randNum3 =Random.Range(0,4);
		NGUITools.SetActive(yingzi, false);
		switch (randNum3) {
			case 0:
			enAnimat = enSoliderAnimations.death1;		
			break;
			
			case 1:
			enAnimat = enSoliderAnimations.death2;		
			break;
			
			case 2:
			enAnimat = enSoliderAnimations.death3;		
			break;
			
			case 3:
			enAnimat = enSoliderAnimations.Flying;			
			break;
		}
		
		
		isCollider = true;
	}
	



    void OnCollisionEnter(Collision myCollision) {
		
        if(myCollision.gameObject.name == "bigStone(Clone)"){
            // Disabling the capsule collider stops later stone contacts from rerolling while the
            // soldier flies. Both the scene stone and an instantiated clone are matched by name.
            transform.gameObject.GetComponent<CapsuleCollider>().enabled = false;
            CountentSolider(10,"1");
        }
        
        if(myCollision.gameObject.name == "bigStone"){
            transform.gameObject.GetComponent<CapsuleCollider>().enabled = false;
            CountentSolider(10,"1");
        }
            
        
    }
	
}
