/*
 * Fills a statistics page for one scene and draws a gold count as a row of digit sprites. The
 * field a picks which scene's best and total figures from TempRunInfo.scoring go into six child
 * labels. The gold string is split into single characters in RunNumList. changeRunKillNum places
 * them on up to ten sprites, then empties the list. Sprite base positions are captured once, so
 * every redraw starts from the same layout. Finally the matching sumNumStart flag on sumNum is
 * set.
 */
using UnityEngine;
using System.Collections;

public class tongjiScripe : MonoBehaviour {
	
	/// <summary>
	/// Scene selector, 1 to 4; any other value leaves the labels untouched and sets no flag, though
	/// the digits are still drawn.
	/// </summary>
	public int a=1;
	
	/// <summary>
	/// Digit sprites; RunNum0 shows the last character of the gold string, RunNum1 the one before
	/// it, and so on.
	/// </summary>
	public UISprite RunNum0;
	public UISprite RunNum1;
	public UISprite RunNum2;
	public UISprite RunNum3;
	public UISprite RunNum4;
	public UISprite RunNum5;
	public UISprite RunNum6;
	public UISprite RunNum7;
	public UISprite RunNum8;
	public UISprite RunNum9;
	
	/// <summary>
	/// Base local positions of the digit sprites, recorded on the first createTongjiStart and
	/// restored before each redraw.
	/// </summary>
	Vector3 posRun0;
	Vector3 posRun1;
	Vector3 posRun2;
	Vector3 posRun3;
	Vector3 posRun4;
	Vector3 posRun5;
	Vector3 posRun6;
	Vector3 posRun7;
	Vector3 posRun8;
	Vector3 posRun9;
	
	public GameObject sumNum;
	/// <summary>
	/// One-character strings of the gold count, filled by createTongjiStart and emptied by
	/// changeRunKillNum.
	/// </summary>
	public ArrayList RunNumList = new ArrayList();
	/// <summary>
	/// Best-value labels, found by child name in createTongjiStart.
	/// </summary>
	UILabel maxSoring;
	UILabel maxRunKimi;
	UILabel maxkillCount;
	
	/// <summary>
	/// Total labels, found the same way.
	/// </summary>
	UILabel allSoring;
	UILabel allRunkimi;
	UILabel allKillCount;
	// Use this for initialization
	void Start () {
		
	}
	
	bool isCreateStater;
	
	/// <summary>
	/// Must run before the digits are drawn: it finds the labels, fills RunNumList and captures the
	/// positions that changeRunKillNum depends on.
	/// </summary>
	public void createTongjiStart(){
		// Each lookup expects the named child to exist and carry a UILabel; the labels are fetched
		// again on every call.
		maxSoring = (UILabel)transform.FindChild("maxScense").GetComponent(typeof(UILabel));
		maxRunKimi = (UILabel)transform.FindChild("maxKimiter").GetComponent(typeof(UILabel));
		maxkillCount = (UILabel)transform.FindChild("maxKill").GetComponent(typeof(UILabel));
		allSoring = (UILabel)transform.FindChild("allScense").GetComponent(typeof(UILabel));
		allRunkimi = (UILabel)transform.FindChild("allKimiter").GetComponent(typeof(UILabel));
		allKillCount = (UILabel)transform.FindChild("allKill").GetComponent(typeof(UILabel));
		
		// Example: a gold string of "472" adds "4", "7" and "2" to RunNumList in that order.
		string numGold=TempRunInfo.scoring.GoldMass;
		// One entry per character, and each one later becomes part of a sprite name, whatever the
		// character is.
		for(int i=0;i<numGold.Length;i++){
			RunNumList.Add(numGold.Substring(i,1));	
		}
		
		// Copies the chosen scene's three best values and three totals into the six labels.
		switch(a)
		{
			case 1:
		    	maxSoring.text=TempRunInfo.scoring.onemass.MaxScoring;
				maxRunKimi.text=TempRunInfo.scoring.onemass.MaxKimiNumber;
				maxkillCount.text=TempRunInfo.scoring.onemass.MaxKillerNumber;
		      	allSoring.text=TempRunInfo.scoring.onemass.AllPlayNum;
				allRunkimi.text=TempRunInfo.scoring.onemass.AllKimiNumber;
				allKillCount.text=TempRunInfo.scoring.onemass.AllKillerNumber;
				
	        break;
	      	case 2:
				maxSoring.text=TempRunInfo.scoring.twomass.MaxScoring;
				maxRunKimi.text=TempRunInfo.scoring.twomass.MaxKimiNumber;
				maxkillCount.text=TempRunInfo.scoring.twomass.MaxKillerNumber;
				
				allSoring.text=TempRunInfo.scoring.twomass.AllPlayNum;
				allRunkimi.text=TempRunInfo.scoring.twomass.AllKimiNumber;
				allKillCount.text=TempRunInfo.scoring.twomass.AllKillerNumber;
				
	        break;
	      	case 3:
				maxSoring.text=TempRunInfo.scoring.threemass.MaxScoring;
				maxRunKimi.text=TempRunInfo.scoring.threemass.MaxKimiNumber;
				maxkillCount.text=TempRunInfo.scoring.threemass.MaxKillerNumber;
				
				allSoring.text=TempRunInfo.scoring.threemass.AllPlayNum;
				allRunkimi.text=TempRunInfo.scoring.threemass.AllKimiNumber;
				allKillCount.text=TempRunInfo.scoring.threemass.AllKillerNumber;
	        break;
	      	case 4:
				maxSoring.text=TempRunInfo.scoring.fourmass.MaxScoring;
				maxRunKimi.text=TempRunInfo.scoring.fourmass.MaxKimiNumber;
				maxkillCount.text=TempRunInfo.scoring.fourmass.MaxKillerNumber;
				
				allSoring.text=TempRunInfo.scoring.fourmass.AllPlayNum;
				allRunkimi.text=TempRunInfo.scoring.fourmass.AllKimiNumber;
				allKillCount.text=TempRunInfo.scoring.fourmass.AllKillerNumber;
				
	        break;
		}
	
		// Captured once only: after a redraw the sprites sit shifted to the right, so capturing
		// again would make each later redraw drift further.
		if(!isCreateStater){
			//初始化SPRITE位置信息	
			RunNum0.spriteName="c0";
			RunNum0.alpha=0;
			posRun0=RunNum0.transform.localPosition;
			
			RunNum1.alpha=0;
			posRun1=RunNum1.transform.localPosition;
		
			RunNum2.alpha=0;
			posRun2=RunNum2.transform.localPosition;
			
			RunNum3.alpha=0;
			posRun3=RunNum3.transform.localPosition;
			
			RunNum4.alpha=0;
			posRun4=RunNum4.transform.localPosition;
			
			RunNum5.alpha=0;
			posRun5=RunNum5.transform.localPosition;
			
			RunNum6.alpha=0;
			posRun6=RunNum6.transform.localPosition;
			
			RunNum7.alpha=0;
			posRun7=RunNum7.transform.localPosition;
			
			RunNum8.alpha=0;
			posRun8=RunNum8.transform.localPosition;
			
			RunNum9.alpha=0;
			posRun9=RunNum9.transform.localPosition;
			
			isCreateStater=true;
		}
			
		// Draws the digits just collected and clears RunNumList, so the next call starts from an
		// empty list.
		changeRunKillNum();
		
		// Sets the sumNumStart flag that matches a.
		if (a==1) {
			sumNum.GetComponent<sumNumStart>().isCreateOne=true;
		}
		if (a==2) {
			sumNum.GetComponent<sumNumStart>().isCreateTwo=true;
		}
		if (a==3) {
			sumNum.GetComponent<sumNumStart>().isCreateThree=true;
		}
		if (a==4) {
			sumNum.GetComponent<sumNumStart>().isCreateFour=true;
		}
	}
	
	/// <summary>
	/// Resets all ten sprites to hidden at their base positions, then adds digits from the right
	/// end of RunNumList. Each new digit shows on the next sprite and pushes every sprite already
	/// shown 31 units right, so sprite k ends (Count-1-k) times 31 right of its base. Example with
	/// "472": RunNum0 shows 2 at +62, RunNum1 shows 7 at +31, and RunNum2 shows 4 at +0.
	/// </summary>
	void changeRunKillNum(){
		// Horizontal step between digits, in local units.
		float jiange=31;
		RunNum0.spriteName="c0";
		RunNum0.alpha=0;
		RunNum0.transform.localPosition=posRun0;
		
		RunNum1.alpha=0;
		RunNum1.transform.localPosition=posRun1;
		
		RunNum2.alpha=0;
		RunNum2.transform.localPosition=posRun2;
		
		RunNum3.alpha=0;
		RunNum3.transform.localPosition=posRun3;
		
		RunNum4.alpha=0;
		RunNum4.transform.localPosition=posRun4;
		
		RunNum5.alpha=0;
		RunNum5.transform.localPosition=posRun5;
		
		RunNum6.alpha=0;
		RunNum6.transform.localPosition=posRun6;
		
		RunNum7.alpha=0;
		RunNum7.transform.localPosition=posRun7;
		
		RunNum8.alpha=0;
		RunNum8.transform.localPosition=posRun8;
		
		RunNum9.alpha=0;
		RunNum9.transform.localPosition=posRun9;
		
		// Vector3 is a struct, so each position is read into one of these, moved and written back
		// to the transform.
		Vector3 Run0=Vector3.zero;	
		Vector3 Run1=Vector3.zero;	
		Vector3 Run2=Vector3.zero;	
		Vector3 Run3=Vector3.zero;	
		Vector3 Run4=Vector3.zero;	
		Vector3 Run5=Vector3.zero;	
		Vector3 Run6=Vector3.zero;	
		Vector3 Run7=Vector3.zero;	
		Vector3 Run8=Vector3.zero;	
        // Only indices 0 to 9 have a case, so a string longer than ten characters shows only its
        // last ten; an empty list leaves every sprite hidden.
        for (int i=0;i<RunNumList.Count;i++) {
			switch(i)
			{
			case 0:
				// Index Count-i-1 walks the string backwards; the sprite name is c followed by the
				// character.
				RunNum0.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				RunNum0.alpha=1;
				// MakePixelPerfect resizes the sprite to fit its new image.
				RunNum0.MakePixelPerfect();
				break;
			case 1:
				RunNum1.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				// Second digit: the sprite already shown moves one step right.
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				RunNum1.MakePixelPerfect();
				RunNum1.alpha=1;
				break;
			case 2:
				// Each later case follows the same pattern: sprites 0 to i-1 each move one step
				// right, then sprite i is shown at its base.
				RunNum2.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				RunNum2.alpha=1;
				RunNum2.MakePixelPerfect();
				break;
			case 3:
				RunNum3.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				RunNum3.alpha=1;
				RunNum3.MakePixelPerfect();
				break;
			case 4:
				RunNum4.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				Run3=RunNum3.transform.localPosition;
				Run3.x+=jiange;
				RunNum3.transform.localPosition=Run3;
				
				RunNum4.alpha=1;
				RunNum4.MakePixelPerfect();
				break;
			case 5:
				RunNum5.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				Run3=RunNum3.transform.localPosition;
				Run3.x+=jiange;
				RunNum3.transform.localPosition=Run3;
				
				Run4=RunNum4.transform.localPosition;
				Run4.x+=jiange;
				RunNum4.transform.localPosition=Run4;
				
				RunNum5.alpha=1;
				RunNum5.MakePixelPerfect();
				break;
			case 6:
				RunNum6.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				Run3=RunNum3.transform.localPosition;
				Run3.x+=jiange;
				RunNum3.transform.localPosition=Run3;
				
				Run4=RunNum4.transform.localPosition;
				Run4.x+=jiange;
				RunNum4.transform.localPosition=Run4;
				
				Run5=RunNum5.transform.localPosition;
				Run5.x+=jiange;
				RunNum5.transform.localPosition=Run5;
				
				RunNum6.alpha=1;
				RunNum6.MakePixelPerfect();
				break;
			case 7:
				RunNum7.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				Run3=RunNum3.transform.localPosition;
				Run3.x+=jiange;
				RunNum3.transform.localPosition=Run3;
				
				Run4=RunNum4.transform.localPosition;
				Run4.x+=jiange;
				RunNum4.transform.localPosition=Run4;
				
				Run5=RunNum5.transform.localPosition;
				Run5.x+=jiange;
				RunNum5.transform.localPosition=Run5;
				
				Run6=RunNum6.transform.localPosition;
				Run6.x+=jiange;
				RunNum6.transform.localPosition=Run6;
				
				RunNum7.alpha=1;
				RunNum7.MakePixelPerfect();
				break;
			case 8:
				RunNum8.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				Run3=RunNum3.transform.localPosition;
				Run3.x+=jiange;
				RunNum3.transform.localPosition=Run3;
				
				Run4=RunNum4.transform.localPosition;
				Run4.x+=jiange;
				RunNum4.transform.localPosition=Run4;
				
				Run5=RunNum5.transform.localPosition;
				Run5.x+=jiange;
				RunNum5.transform.localPosition=Run5;
				
				Run6=RunNum6.transform.localPosition;
				Run6.x+=jiange;
				RunNum6.transform.localPosition=Run6;
				
				Run7=RunNum7.transform.localPosition;
				Run7.x+=jiange;
				RunNum7.transform.localPosition=Run7;
				
				RunNum8.alpha=1;
				RunNum8.MakePixelPerfect();
				break;	
			case 9:
				// Tenth digit: the nine earlier sprites shift, so RunNum0 ends nine steps, 279
				// units, right of its base.
				RunNum9.spriteName="c"+RunNumList[RunNumList.Count-i-1].ToString();
				Run0=RunNum0.transform.localPosition;
				Run0.x+=jiange;
				RunNum0.transform.localPosition=Run0;
				
				Run1=RunNum1.transform.localPosition;
				Run1.x+=jiange;
				RunNum1.transform.localPosition=Run1;
				
				Run2=RunNum2.transform.localPosition;
				Run2.x+=jiange;
				RunNum2.transform.localPosition=Run2;
				
				Run3=RunNum3.transform.localPosition;
				Run3.x+=jiange;
				RunNum3.transform.localPosition=Run3;
				
				Run4=RunNum4.transform.localPosition;
				Run4.x+=jiange;
				RunNum4.transform.localPosition=Run4;
				
				Run5=RunNum5.transform.localPosition;
				Run5.x+=jiange;
				RunNum5.transform.localPosition=Run5;
				
				Run6=RunNum6.transform.localPosition;
				Run6.x+=jiange;
				RunNum6.transform.localPosition=Run6;
				
				Run7=RunNum7.transform.localPosition;
				Run7.x+=jiange;
				RunNum7.transform.localPosition=Run7;
				
				Run8=RunNum8.transform.localPosition;
				Run8.x+=jiange;
				RunNum8.transform.localPosition=Run8;
				
				RunNum9.alpha=1;
				RunNum9.MakePixelPerfect();
				break;
			}
		}
		
		// Emptying the list keeps the next createTongjiStart from appending to old digits.
		RunNumList.Clear();
		RunNumList=new ArrayList();
	}
}
