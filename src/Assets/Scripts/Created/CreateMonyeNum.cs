/*
 * Shows a number of up to eleven digits using sprites named "s0" to "s9". RunNum0 holds the
 * rightmost digit and stays visible, while the other ten sprites start hidden. changeRunKillNum
 * reads the digits from RunNumList and reveals one sprite per digit. receverNumber puts every
 * sprite back to "s0" and hides all but RunNum0, the same state Start sets up.
 */
using UnityEngine;
using System.Collections;

public class CreateMonyeNum : MonoBehaviour {
	
	//创建的十位数显示列表
	public UISlicedSprite RunNum0;//便于设置pix
	public UISlicedSprite RunNum1;
	public UISlicedSprite RunNum2;
	public UISlicedSprite RunNum3;
	public UISlicedSprite RunNum4;
	public UISlicedSprite RunNum5;
	public UISlicedSprite RunNum6;
	public UISlicedSprite RunNum7;
	public UISlicedSprite RunNum8;
	public UISlicedSprite RunNum9;
	public UISlicedSprite RunNum10;
	
	public ArrayList RunNumList = new ArrayList();
	
	
	// Use this for initialization
	void Start () {
	
		RunNum0.spriteName = "s0";// s0--s9
		
		RunNum1.alpha = 0;
		RunNum2.alpha = 0;
		RunNum3.alpha = 0;
		RunNum4.alpha = 0;
		RunNum5.alpha = 0;
		RunNum6.alpha = 0;
		RunNum7.alpha = 0;
		RunNum8.alpha = 0;
		RunNum9.alpha = 0;
		RunNum10.alpha = 0;
	}
	
	void FixedUpdate () {
		
	}
	
	/// <summary>
	/// Walks the list from its end, so with RunNumList holding 4, 0, 7, RunNum0 gets "s7", RunNum1
	/// gets "s0" and RunNum2 gets "s4", and the last two are made visible. Entries past the
	/// eleventh match no case and are not shown. This method only ever makes sprites visible, so
	/// hiding digits is left to Start and receverNumber.
	/// </summary>
	void changeRunKillNum() {
		for (int i = 0; i < RunNumList.Count; i++) {
			switch (i) {
			case 0:
				// Each digit must be a value from 0 to 9 whose text completes the sprite name.
				RunNum0.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum0.MakePixelPerfect();
				break;
			case 1:
				RunNum1.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum1.alpha = 1;
				RunNum1.MakePixelPerfect();
				break;
			case 2:
				RunNum2.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum2.alpha = 1;
				RunNum2.MakePixelPerfect();
				break;
			case 3:
				RunNum3.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum3.alpha = 1;
				RunNum3.MakePixelPerfect();
				break;
			case 4:
				RunNum4.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum4.alpha = 1;
				RunNum4.MakePixelPerfect();
				break;
			case 5:
				RunNum5.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum5.alpha = 1;
				RunNum5.MakePixelPerfect();
				break;
			case 6:
				RunNum6.spriteName = "s" +RunNumList[RunNumList.Count-i-1];
				RunNum6.alpha = 1;
				RunNum6.MakePixelPerfect();
				break;
			case 7:
				RunNum7.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum7.alpha = 1;
				RunNum7.MakePixelPerfect();
				break;
			case 8:
				RunNum8.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum8.alpha = 1;
				RunNum8.MakePixelPerfect();
				break;
			case 9:
				RunNum9.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum9.alpha = 1;
				RunNum9.MakePixelPerfect();
				break;
			case 10:
				RunNum10.spriteName = "s" + RunNumList[RunNumList.Count-i-1];
				RunNum10.alpha = 1;
				RunNum10.MakePixelPerfect();
				break;
			}
		}
	}
	
	/// <summary>
	/// Resets the display to a single 0 and leaves the contents of RunNumList unchanged.
	/// </summary>
	public void receverNumber() {
		RunNum0.spriteName = "s0";
		RunNum1.spriteName = "s0";
		RunNum2.spriteName = "s0";
		RunNum3.spriteName = "s0";
		RunNum4.spriteName = "s0";
		RunNum5.spriteName = "s0";
		RunNum6.spriteName = "s0";
		RunNum7.spriteName = "s0";
		RunNum8.spriteName = "s0";
		RunNum9.spriteName = "s0";
		RunNum10.spriteName = "s0";
		RunNum1.alpha = 0;
		RunNum2.alpha = 0;
		RunNum3.alpha = 0;
		RunNum4.alpha = 0;
		RunNum5.alpha = 0;
		RunNum6.alpha = 0;
		RunNum7.alpha = 0;
		RunNum8.alpha = 0;
		RunNum9.alpha = 0;
		RunNum10.alpha = 0;
		
	}
}
