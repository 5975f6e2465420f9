/*
 * Shows a digit badge giving how many times the player's gold covers the price of the cheapest
 * next item upgrade, capped at 9. Start hides the sprite, and RefreshAndroidGameSellNmb sets its
 * sprite name and alpha.
 */
using UnityEngine;

using System.Collections.Generic;
/// <summary>
/// 根据玩家金币和道具的价格计算出现在按钮上出现的数字.
/// </summary>
public class AndroidSellPorpNmb : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.GetComponent<UISprite>().alpha=0;
	}
	
	public void RefreshAndroidGameSellNmb(){
		// 100 is used when GoldMass is null or empty. Otherwise GoldMass must parse as an int.
		int userMass=100;
		if(TempRunInfo.scoring.GoldMass!=null&&TempRunInfo.scoring.GoldMass!=string.Empty){
			userMass=int.Parse(TempRunInfo.scoring.GoldMass);
		}
		//获取剩余道具
		List<ShopUpLevelItem> itemPlayerList=TempRunInfo.shopPorp.porpUpLevelList;
		int makePrice=0;
		int makePriceTwo=1000;
		// Starts at 5 and drops to the lowest PorpLevel in the list, so it stays 5 when the list
		// is empty or every level is 5 or higher.
		int level=5;
		for(int i=0;i<itemPlayerList.Count;i++){
			ShopUpLevelItem mePlayerItem=itemPlayerList[i];
			if(int.Parse(mePlayerItem.PorpLevel)<level){
				
				level=int.Parse(mePlayerItem.PorpLevel);
			}	
		}
		switch(level){
			case 0:
				makePrice=300;
				break;
			case 1:
				makePrice=800;
				break;
			case 2:
				makePrice=2000;
				break;
			case 3:
				makePrice=4000;
				break;
			case 4:
				makePrice=6000;
				break;
		}
		
		// Caps the price at 1000, so only levels 0 and 1 keep their own price. For example, 2500
		// gold at level 1 costs 800 and gives 3, so the sprite is "nmb3".
		if(makePrice>makePriceTwo||level==5){
			makePrice=makePriceTwo;
		}
		int multiple=0;
		// A negative level matches no case and leaves the price at 0, so the badge stays hidden.
		if(makePrice!=0){
			multiple=userMass/ makePrice;	
		}
		
		
		
		if(multiple>=1){
			// Caps the count at 9 so the sprite name holds a single digit from "nmb1" to "nmb9".
			if(multiple>9){
				multiple=9;
			}
			this.gameObject.GetComponent<UISprite>().spriteName="nmb"+multiple.ToString();
			this.gameObject.GetComponent<UISprite>().alpha=1;
		}else{
			this.gameObject.GetComponent<UISprite>().alpha=0;
		}
		
		
		
	}
}
