/*
 * Snaps a sideways-scrolling strip of four map slots to the nearest slot and keeps the selected
 * slot in the static map field. The slots sit at local x 0, 412, 824 and 1237 for maps 1 to 4.
 * CreateUseMap places the strip from the saved scene id. Right and Left jump the strip just past a
 * midpoint and set isStatePass. LateUpdate then glides the strip into its slot, clears
 * isStatePass, stops the UIDraggableCamera scroll and shows or hides the arrow buttons.
 */
using UnityEngine;

public class selecteUseringmap : MonoBehaviour {
	
	/// <summary>
	/// Static, so the selected map is shared by every instance and carries over to later loads.
	/// </summary>
	public static int map = 1;	
		
	/// <summary>
	/// While true, LateUpdate moves the strip toward the slot of the zone it lies in; every arrival
	/// path sets it back to false.
	/// </summary>
	public bool isStatePass;
	
	private int TagMap = 1;
	
	private float scretTime = 0f;
	
	/// <summary>
	/// Divisor in the per-frame step, so step = 50 × distance × deltaTime before clamping.
	/// </summary>
	private float m_scrollSpeed = .02f;
	
	private bool OnclickButtonChange;
	
	public GameObject rightButton;
	
	public GameObject leftButton;
	
	public AudioClip playFall;
	
	// Use this for initialization
	 private MainPanel main;
	 public GameObject UIselectePlayer;
	void Start () {
		 main =(MainPanel) GameObject.Find("TempRunState").GetComponent(typeof(MainPanel));
	}
	
	public void CreateUseMap(){
		
		// Scene id "1" leaves the strip where it is; any other id must parse as an integer or
		// int.Parse throws. Ids 2 to 4 move the strip to that slot; other numbers set map but
		// leave the position unchanged.
		if(TempRunInfo.playerName.ScenseId != "1"){
			map = int.Parse(TempRunInfo.playerName.ScenseId);
			switch(map){
				
				case 2:
					transform.localPosition = new Vector3(412f,0f,0f);
				break;
				
				case 3:
					transform.localPosition = new Vector3(412f*2,0f,0f);
				break;
				
				case 4:
					// The last slot is 1237, not 412*3 = 1236; LateUpdate glides to and snaps at
					// the same 1237.
					transform.localPosition = new Vector3(1237f,0f,0f);
					NGUITools.SetActive(rightButton,false);
				break;
				
			}
		}
				
		if(map == 1 && leftButton != null){
			NGUITools.SetActive(leftButton,false);
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		if(!main.LoadFinsh){
			return;
		}
		
		if(leftButton == null || rightButton == null){
			return;
		}
		
		// Arrow visibility is reapplied every frame from map: map 1 hides the left arrow, map 4
		// hides the right, maps 2 and 3 show both, and retryButtonImage runs on each visible
		// button.
		if(map == 1){
			NGUITools.SetActive(leftButton,false);
			NGUITools.SetActive(rightButton,true);
			
			rightButton.GetComponent<UIImageButton>().retryButtonImage();
			
		}
		else if(map != 1 && map != 4){
			NGUITools.SetActive(rightButton,true);
			NGUITools.SetActive(leftButton,true);
			
			rightButton.GetComponent<UIImageButton>().retryButtonImage();
			leftButton.GetComponent<UIImageButton>().retryButtonImage();
			
		}
		else if(map == 4){
			NGUITools.SetActive(rightButton,false);
			NGUITools.SetActive(leftButton,true);
			
			leftButton.GetComponent<UIImageButton>().retryButtonImage();
			
		}

		// Zones are split at the midpoints 206, 618 and 1030. Arriving snaps x exactly, sets
		// mangshen false, zeroes mScroll, clears isStatePass and plays playFall only if map
		// changes.
		if(transform.localPosition.x >= 0f && transform.localPosition.x < 1237f && isStatePass){
			
			if(transform.localPosition.x < 206){
				if( transform.localPosition.x >= 0 ){
					GetComponent<UIDraggableCamera>().mangshen = true;
					
					if(transform.localPosition.x > 0){
						
						float LengTh = transform.localPosition.x;
						
						// The step is capped at half the distance and raised to at least 1 unit.
						// Example: 100 units away at deltaTime 0.016 gives 80, capped to 50, so
						// the strip halves the gap each frame and ends with 1-unit steps.
						float time = LengTh/m_scrollSpeed;
						time *=  Time.deltaTime;
						if(time > LengTh *0.5f)
							time = LengTh *0.5f;
						
						if(time < 1)
							time = 1;
						
						Vector3 myPos =  transform.localPosition;
						myPos += new Vector3(	(-1)*time,	0,	0);
						
						// Clamped so a 1-unit step cannot push the strip below 0.
						if(myPos.x <= 0)
							myPos.x = 0;
						
						transform.localPosition = myPos;
						
						if( transform.localPosition.x <= 0){
							
							GetComponent<UIDraggableCamera>().mangshen = false;
							
							transform.localPosition = Vector3.zero;
							
							GetComponent<UIDraggableCamera>().mScroll = 0f;
							if(map != 1){
								AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
							}
							map = 1;
							isStatePass = false;
							scretTime = 0; 
						}
								
					}
						
				}
				else{
					
					GetComponent<UIDraggableCamera>().mangshen = false;
					
					transform.localPosition = Vector2.zero;
							
					GetComponent<UIDraggableCamera>().mScroll = 0f;

					map = 1;
					isStatePass = false;
					scretTime = 0;
				}
				
			}
				
			// Zone [206, 618) belongs to map 2. From the left the strip moves right to 412, and
			// from the right it moves left. An overshoot past 412 is undone by the exact snap that
			// follows.
			if( transform.localPosition.x >= 206){
				if(transform.localPosition.x < 412+206){
					
					GetComponent<UIDraggableCamera>().mangshen = true;
					
					if(transform.localPosition.x < 412 ){
						
						float LengTh = 412 - transform.localPosition.x;
						
						float time = LengTh/m_scrollSpeed;
						
						time *=  Time.deltaTime;
						if(time > LengTh * .5f)
							time = LengTh *0.5f;
						
						if(time < 1)
							time = 1;
						
						Vector3 myPos =  transform.localPosition;
						
						myPos += new Vector3(	1*time*1,	0,	0);
						
						transform.localPosition = myPos;
						
						if( transform.localPosition.x >= 412){
							GetComponent<UIDraggableCamera>().mangshen = false;
							
							transform.localPosition = new Vector3(412f,0f,0f);
							
							GetComponent<UIDraggableCamera>().mScroll = 0f;
							
							scretTime = 0;
							
							isStatePass = false;
							
							if(map != 2){
								AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
							}
							
							map = 2;
						}
								
					}
					else if(transform.localPosition.x > 412){
						
						float LengTh = transform.localPosition.x - 412;
						
						float time = LengTh/m_scrollSpeed;
						time *=  Time.deltaTime;
						if(time > LengTh * .5f)
							time = LengTh *0.5f;
						
						if(time < 1)
							time = 1;
						
						Vector3 myPos =  transform.localPosition;
						myPos += new Vector3(	(-1)*time,	0,	0);
						
						transform.localPosition = myPos;
						
						if( transform.localPosition.x <= 412){
							GetComponent<UIDraggableCamera>().mangshen = false;
							
							transform.localPosition = new Vector3(412f,0f,0f);
							
							GetComponent<UIDraggableCamera>().mScroll = 0f;
							
							isStatePass = false;
							
							scretTime = 0;
							
							if(map != 2){
								AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
							}
							
							map = 2;
						}
								
					}
					else{
						GetComponent<UIDraggableCamera>().mangshen = false;
						
						transform.localPosition = new Vector3(412f,0f,0f);
						
						GetComponent<UIDraggableCamera>().mScroll = 0f;
						
						isStatePass = false;
						
						scretTime = 0;
						
						map = 2;
					}
					
				}
			}
			
			// Zone [618, 1030) belongs to map 3 at 824 and works the same way as map 2.
			if( transform.localPosition.x >= 618){
				if(transform.localPosition.x < 412+618){
					
					GetComponent<UIDraggableCamera>().mangshen = true;
					
					if(transform.localPosition.x < 412*2 ){
						
						float LengTh = 412*2 - transform.localPosition.x;
						
						float time = LengTh/m_scrollSpeed;
						
						time *=  Time.deltaTime;
						if(time > LengTh *.5f)
							time = LengTh*0.5f;
						
						if(time <1)
							time = 1;
						
						Vector3 myPos =  transform.localPosition;
						
						myPos += new Vector3(	1*time*1,	0,	0);
						
						transform.localPosition = myPos;
						
						if( transform.localPosition.x >= 412*2){
							GetComponent<UIDraggableCamera>().mangshen = false;
							
							transform.localPosition = new Vector3(412*2,0f,0f);
							
							GetComponent<UIDraggableCamera>().mScroll = 0f;
							
							scretTime = 0;
							
							isStatePass = false;
							
							if(map != 3){
								AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
							}
							
							map = 3;
						}
								
					}
					else if(transform.localPosition.x > 412*2){
								
						float LengTh = transform.localPosition.x - 412*2;
						
						float time = LengTh/m_scrollSpeed;
						
						time *=  Time.deltaTime;
						if(time > LengTh * .5f)
							time = LengTh *0.5f;
						
						if(time < 1)
							time = 1;
						
						Vector3 myPos =  transform.localPosition;
						myPos += new Vector3(	(-1)*time,	0,	0);
				
						transform.localPosition = myPos;
					
						if( transform.localPosition.x <= 412*2){
							GetComponent<UIDraggableCamera>().mangshen = false;
							
							transform.localPosition = new Vector3(412*2,0f,0f);
							
							GetComponent<UIDraggableCamera>().mScroll = 0f;
							
							scretTime = 0;
							
							isStatePass = false;
							
							if(map != 3){
								AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
							}
							
							map = 3;
						}
								
					}
					else{
						GetComponent<UIDraggableCamera>().mangshen = false;
						
						transform.localPosition = new Vector3(412*2,0f,0f);
						
						GetComponent<UIDraggableCamera>().mScroll = 0f;
						
						scretTime = 0;
						
						isStatePass = false;
						
						map = 3;
					}
					
				}
			}
			
			// From 1030 up the strip only moves right, to the last slot at 1237.
			if( transform.localPosition.x >= 1030){
					
					GetComponent<UIDraggableCamera>().mangshen = true;
					
				if(transform.localPosition.x < 1237 ){
					
					float LengTh = 1237 - transform.localPosition.x;
					
					float time = LengTh/m_scrollSpeed;
					
					time *=  Time.deltaTime;
					if(time > LengTh * .5f)
						time = LengTh*0.5f;
						
					if(time <1)
						time = 1;
					
					Vector3 myPos =  transform.localPosition;
					
					myPos += new Vector3(	1*time*1,	0,	0);
					
					transform.localPosition = myPos;
					
					if( transform.localPosition.x >= 1237){
						GetComponent<UIDraggableCamera>().mangshen = false;
						
						transform.localPosition = new Vector3(1237f,0f,0f);
						
						GetComponent<UIDraggableCamera>().mScroll = 0f;
						
						scretTime = 0;
						
						if(map != 4){
							AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
						}
						
						isStatePass = false;
						map = 4;
					}
							
				}
				else{
					GetComponent<UIDraggableCamera>().mangshen = false;
					
					transform.localPosition = new Vector3(1237f,0f,0f);
					
					GetComponent<UIDraggableCamera>().mScroll = 0f;
					
					scretTime = 0;
					
					isStatePass = false;
					
					map = 4;
				}

					
			}
			
		}
		
	}
	
	public void Right(){
		UpdataChengCheckpoint(true);	
	}
	public void Left(){
		UpdataChengCheckpoint(false);
	}
	
	/// <summary>
	/// Puts the strip one unit past the midpoint toward the neighbour slot, and LateUpdate glides
	/// the rest. Right from map 1: 412-206+1 = 207, in map 2's zone, so it glides to 412. Left from
	/// map 4: 1648-618-1 = 1029, in map 3's zone, so it glides to 824. Because map is already
	/// updated and the sound plays here, arrival plays no second sound.
	/// </summary>
	public void UpdataChengCheckpoint(bool isRight){
		if(isRight){
			
			if(map < 4){
				isStatePass = true;
				transform.localPosition = new Vector3((412*map-206*1)+1,0,0);
				map += 1;
				AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
			}
			
		}
		else{
			
			if(map > 1){
				isStatePass = true;
				transform.localPosition = new Vector3((412*map-206*3)-1,0,0);
				map -= 1;	
				AudioSource.PlayClipAtPoint(playFall, Vector3.zero, TempRunInfo.SoundVolume);
			}
			
		}
	}
	
}
