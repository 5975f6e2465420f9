/*
 * Drives a four-page horizontal map selector with page stops at x = 0, 412, 824 and 1236. A static
 * page index (1 to 4) decides which of the left and right arrow buttons are shown. Right and Left
 * both go through UpdataChengCheckpoint, which places the transform just across a page boundary
 * and sets isStatePass. LateUpdate then eases the transform toward the stop of the band it lies
 * in. On arrival it snaps the position exactly, clears isStatePass, zeroes the UIDraggableCamera's
 * mScroll and writes the page index. Nothing runs until the MainPanel found in Start reports
 * LoadFinsh.
 */
using UnityEngine;
public class selectTongjiMap : MonoBehaviour {
	public bool isStatePass;
	private float scretTime;
	private bool OnclickButtonChange;
	public GameObject rightButton;
	public GameObject leftButton;
	public AudioClip playFall;
	/// <summary>
	/// Static, so every instance shares it. The code keeps it between 1 and 4: the arrow handlers
	/// step it at once, and the easing in LateUpdate writes it again when a stop is reached.
	/// </summary>
	public static int tongjimap=1;
	/// <summary>
	/// Only used for the upper limit of the page-2 band: 412 * (1 - 1) + 206 + 412 = 618.
	/// </summary>
	int TagMap = 1;
	/// <summary>
	/// Divisor of the per-frame easing step: distance / 0.02 * deltaTime, which is 50 * distance *
	/// deltaTime.
	/// </summary>
	float m_scrollSpeed = 0.02f;
	GameObject staterScense;
	
	MainPanel main;

	
	void Start(){
		// LateUpdate reads main every frame, so an object named TempRunState carrying a MainPanel
		// must exist when Start runs.
		main = (MainPanel)GameObject.Find ("TempRunState").GetComponent (typeof(MainPanel));
	}

	/// <summary>
	/// Resets to page 1 and hides both arrows. LateUpdate sets visibility again every frame once
	/// loading has finished, so this hiding lasts only until then.
	/// </summary>
	public void CreateUseMap(){
		tongjimap = 1;
		NGUITools.SetActive(leftButton, false);
		NGUITools.SetActive(rightButton, false);
	}
	void LateUpdate(){
		// Arrow visibility and easing both wait until the main panel has finished loading.
		if (!main.LoadFinsh)
						return;
		// Page 1 shows only the right arrow, page 4 only the left, and pages 2 and 3 both.
		// retryButtonImage is called on each visible arrow every frame.
		if (tongjimap == 1) {

				NGUITools.SetActive (leftButton, false);
				NGUITools.SetActive (rightButton, true);
				rightButton.GetComponent <UIImageButton>().retryButtonImage();
		} else if (tongjimap != 1 && tongjimap != 4) {

				NGUITools.SetActive (rightButton, true);
				NGUITools.SetActive (leftButton, true);
				rightButton.GetComponent <UIImageButton> ().retryButtonImage ();
				leftButton.GetComponent <UIImageButton> ().retryButtonImage ();
		} else if (tongjimap == 4) {
				NGUITools.SetActive (rightButton, false);
				NGUITools.SetActive (leftButton, true);
				leftButton.GetComponent <UIImageButton> ().retryButtonImage ();
		}
				// Easing runs only while isStatePass is set and x is in [0, 1237). The bands split
				// at the midpoints 206, 618 and 1030 between stops. Each block re-reads the
				// position, but each stop lies inside its own band, so only one band acts per
				// frame.
				if (transform.localPosition.x >= 0f) {
						if (transform.localPosition.x < 1237f && isStatePass) {
								if (transform.localPosition.x < 206) {
										if (transform.localPosition.x >= 0f) {
												// mangshen is set on the UIDraggableCamera while
												// easing runs and cleared on every arrival branch.
												transform.GetComponent <UIDraggableCamera> ().mangshen = true;

												if (transform.localPosition.x > 0f) {

														float distance = transform.localPosition.x;

														// Example: distance 200 with deltaTime 0.016 gives
														// 200 / 0.02 * 0.016 = 160, which is capped to half
														// the gap (100). The gap therefore at most halves
														// per frame, and the 1-unit floor makes the last
														// steps reach the stop instead of approaching it
														// forever.
														float moveDistance = distance / m_scrollSpeed;//移动的距离
														moveDistance *= Time.deltaTime;
														if (moveDistance > distance * 0.5f) {
																moveDistance = distance * 0.5f;
														}
														if (moveDistance < 1f) {
																moveDistance = 1f;
														}
														Vector3 vect = transform.localPosition;
														vect += new Vector3 (-1 * moveDistance, 0f, 0f);
														// Clamps to 0 because the 1-unit minimum step can
														// carry x past the stop.
														if (vect.x <= 0f) {
																vect.x = 0f;
														}
														transform.localPosition = vect;
														// Arrival at the first stop: record page 1 and end
														// the easing.
														if (transform.localPosition.x <= 0f) {
																
																
																transform.GetComponent <UIDraggableCamera> ().mangshen = false;
																transform.localPosition = Vector3.zero;
																transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
																tongjimap = 1;
																isStatePass = false;
																scretTime = 0f;
														}
												}
										} else {
												
												transform.GetComponent <UIDraggableCamera> ().mangshen = false;
												transform.localPosition = Vector2.zero;
												transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
												tongjimap = 1;
												isStatePass = false;
												scretTime = 0f;
										}
								}
			
								if (transform.localPosition.x >= 206) {
										// Page-2 band is [206, 618), with its stop at 412,
										// approached from either side.
										if (transform.localPosition.x < ((412 * (TagMap - 1)) + 206) + 412) {
												transform.GetComponent <UIDraggableCamera> ().mangshen = true;
												if (transform.localPosition.x < 412) {

														// Below the stop, so the step moves right by a
														// fraction of the remaining gap.
														float distance = 412 - transform.localPosition.x;

														float moveDistance = distance / m_scrollSpeed;//移动的距离
														moveDistance *= Time.deltaTime;
														if (moveDistance > distance * 0.5f) {
																moveDistance = distance * 0.5f;
														}
														if (moveDistance < 1f) {
																moveDistance = 1f;
														}
														Vector3 vect = transform.localPosition;
														vect += new Vector3 (1 * moveDistance, 0f, 0f);
														transform.localPosition = vect;
														// The step is applied without clamping, so x may
														// pass 412. This check catches that and snaps
														// exactly to 412.
														if (transform.localPosition.x >= 412) {
																transform.GetComponent <UIDraggableCamera> ().mangshen = false;
																transform.localPosition = new Vector3 (412, 0f, 0f);
																transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
																scretTime = 0f;
																isStatePass = false;
																tongjimap = 2;
																
														}
												} else if (transform.localPosition.x > 412) {

														// Above the stop, so the same easing runs leftward.
														float distance = transform.localPosition.x - 412;

														float moveDistance = distance / m_scrollSpeed;//移动的距离
														moveDistance *= Time.deltaTime;
														if (moveDistance > distance * 0.5f) {
																moveDistance = distance * 0.5f;
														}
														if (moveDistance < 1f) {
																moveDistance = 1f;
														}
														Vector3 vect = transform.localPosition;
														vect += new Vector3 (-1 * moveDistance, 0f, 0f);
														transform.localPosition = vect;
						
														if (transform.localPosition.x <= 412) {
																transform.GetComponent <UIDraggableCamera> ().mangshen = false;
																transform.localPosition = new Vector3 (412, 0f, 0f);
																transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
																isStatePass = false;
																scretTime = 0f;
																tongjimap = 2;

														}
												} else {
														// x is exactly 412: snap and record page 2 without
														// stepping.
														transform.GetComponent <UIDraggableCamera> ().mangshen = false;
														transform.localPosition = new Vector3 (412, 0f, 0f);
														transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
														isStatePass = false;
														scretTime = 0f;
														tongjimap = 2;
												}
									
										}
								}

								// Page-3 band is [618, 1030) with its stop at 824, using the same
								// two-sided easing as page 2.
								if (transform.localPosition.x >= 618f) {
										if (transform.localPosition.x < 1030f) {
												transform.GetComponent <UIDraggableCamera> ().mangshen = true;
												if (transform.localPosition.x < 824) {
					
														float distance = 824 - transform.localPosition.x;

														float moveDistance = distance / m_scrollSpeed;//移动的距离
														moveDistance *= Time.deltaTime;
														if (moveDistance > distance * 0.5f) {
																moveDistance = distance * 0.5f;
														}
														if (moveDistance < 1f) {
																moveDistance = 1f;
														}
														Vector3 vect = transform.localPosition;
														vect += new Vector3 (1 * moveDistance, 0f, 0f);
														transform.localPosition = vect;
														// An overshoot past 824 is caught here and snapped.
														if (transform.localPosition.x >= 824) {
																transform.GetComponent <UIDraggableCamera> ().mangshen = false;
																transform.localPosition = new Vector3 (824, 0f, 0f);
																transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
																scretTime = 0f;
																isStatePass = false;
																tongjimap = 3;

														}
												} else if (transform.localPosition.x > 824) {
							
														float distance = transform.localPosition.x - 824;

														float moveDistance = distance / m_scrollSpeed;//移动的距离
														moveDistance *= Time.deltaTime;
														if (moveDistance > distance * 0.5f) {
																moveDistance = distance * 0.5f;
														}
														if (moveDistance < 1f) {
																moveDistance = 1f;
														}
							
														Vector3 vect = transform.localPosition;
														vect += new Vector3 (-1 * moveDistance, 0f, 0f);
								
														transform.localPosition = vect;
														if (transform.localPosition.x <= 824) {
																transform.GetComponent <UIDraggableCamera> ().mangshen = false;
																transform.localPosition = new Vector3 (824, 0f, 0f);
																transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
																scretTime = 0f;
																isStatePass = false;
																tongjimap = 3;

														}
												} else {

														transform.GetComponent <UIDraggableCamera> ().mangshen = false;
														transform.localPosition = new Vector3 (824, 0f, 0f);
														transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
														scretTime = 0f;
														isStatePass = false;
														tongjimap = 3;
												}
										}
								}

								// Page-4 band runs from 1030 up to the outer limit of 1237. It is
								// approached only from below, toward 1236.
								if (transform.localPosition.x >= 1030f) {
										transform.GetComponent <UIDraggableCamera> ().mangshen = true;
										if (transform.localPosition.x < 1236f) {
					
												float distance = 1236 - transform.localPosition.x;

												float moveDistance = distance / m_scrollSpeed;//移动的距离
												moveDistance *= Time.deltaTime;
												if (moveDistance > distance * 0.5f) {
														moveDistance = distance * 0.5f;
												}
												if (moveDistance < 1f) {
														moveDistance = 1f;
												}
					
												Vector3 vect = transform.localPosition;
												vect += new Vector3 (1 * moveDistance, 0f, 0f);
					
												transform.localPosition = vect;
												if (transform.localPosition.x >= 1236) {
														transform.GetComponent <UIDraggableCamera> ().mangshen = false;
														transform.localPosition = new Vector3 (1236, 0f, 0f);
														transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
														scretTime = 0f;
														isStatePass = false;

														tongjimap = 4;
												}

		
										} else {
												// x is in [1236, 1237): snap to the last stop and
												// record page 4.
												transform.GetComponent <UIDraggableCamera> ().mangshen = false;
												transform.localPosition = new Vector3 (1236, 0f, 0f);
												transform.GetComponent <UIDraggableCamera> ().mScroll = 0f;
												scretTime = 0f;
												isStatePass = false;
												tongjimap = 4;
										}
			
								}
		
						}
				}

		}
	/// <summary>
	/// Arrow button handlers. Both share UpdataChengCheckpoint, which ignores presses beyond the
	/// first or last page.
	/// </summary>
	public void Right(){
		UpdataChengCheckpoint(true);
	}
	public void Left(){
		UpdataChengCheckpoint(false);
	}
	public void UpdataChengCheckpoint(bool isRight){
		//保存固定位置
		if (isRight) {
			// Right has no effect on page 4.
			if(tongjimap<4){
			
			isStatePass = true;
			// Puts x one unit past the next boundary, so LateUpdate eases onward to the next stop.
			// Page 1 gives 206 + 0 + 1 = 207, in band 2, heading to 412; page 3 gives 1031,
			// heading to 1236. The index is bumped now, so the arrows update before the movement
			// ends.
			transform.localPosition = new Vector3(206+412*(tongjimap-1)+1, 0, 0);
			tongjimap=tongjimap+1;
			// Plays the clip at the world origin at TempRunInfo.SoundVolume, and only when a move
			// actually happens.
			AudioSource.PlayClipAtPoint(playFall,new Vector3(0,0,0),TempRunInfo.SoundVolume);
			}

				} else {
			if(tongjimap>1){
			isStatePass = true;
			// Mirror of the right case: page 2 gives 412 - 206 - 1 = 205, in band 1, heading to 0;
			// page 4 gives 1029, in band 3, heading to 824.
			transform.localPosition = new Vector3(412*(tongjimap-1)-206-1, 0, 0);
			tongjimap=tongjimap-1;
			AudioSource.PlayClipAtPoint(playFall,new Vector3(0,0,0),TempRunInfo.SoundVolume);
			}
				}
		}

}
