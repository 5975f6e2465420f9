/*
 * Fills a hero info panel in one of three modes chosen by type.
 */
using UnityEngine;

public class updatePlayerCondition : MonoBehaviour {
	
	public UILabel heroName;
	public UILabel heroPresent;
	public UILabel unlockConditions;
	public UILabel moneyNum;
	public UILabel conditions;
	
	public UISprite moneyImg;
	
	public string renminbi;
	public string titleBar;
	
	public bool isUnLock=true;
	
	/// <summary>
	/// Type 1 shows every field with the coin icon. Type 2 hides the condition and, when money is
	/// "0", shows the renminbi text without the icon. Type 3 blanks every label except heroName and
	/// heroPresent and clears isUnLock. Any other type only sets the title label.
	/// </summary>
	public void updateText(int type,string name,string prosion,string condition,string money){
		
		conditions.text=titleBar;

		if(type==1){
			heroName.text=name;
			heroPresent.text=prosion;
			unlockConditions.text=condition;
			moneyNum.text=money;
			isUnLock=true;
			moneyImg.alpha=1;
		}else if(type==2){
			heroName.text=name;
			heroPresent.text=prosion;
			unlockConditions.text=string.Empty;
			
			isUnLock=true;
			if(money=="0"){
				moneyNum.text=renminbi;
				moneyImg.alpha=0;
			}else{
				moneyNum.text=money;
				moneyImg.alpha=1;
			}
			
		}else if(type==3){
			heroName.text=name;
			heroPresent.text=prosion;
			unlockConditions.text=string.Empty;
			conditions.text=string.Empty;
			moneyNum.text=string.Empty;
			isUnLock=false;
			
			moneyImg.alpha=0;
		}
		
	}
}
