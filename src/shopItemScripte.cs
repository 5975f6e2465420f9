/*
 * Fills one shop entry from string data and passes clicks on it to the shop script in TempRunInfo.
 * UpDateThisItem shows level pips, a price, a count or a locked sprite depending on itemType, and
 * sets ItemId and priceItem. OnClickPanelItem then uses those two values and ignores entries whose
 * ItemId is 0.
 */
using UnityEngine;
public class shopItemScripte : MonoBehaviour {

	public int ItemId;

	public UILabel statusTxt;
		
	public UILabel priceMoney;
	
	public UISprite porpImg;
	
	public UISprite porpLevelOne;
	
	public UISprite porpLevelTwo;
	
	public UISprite porpLevelThree;
	
	public UISprite porpLevelFour;
	
	public UISprite porpLevelFive;
	
	public UISprite moneyImg;
	
	public UILabel porpNum;
	
	public string RMBfuhao;
	
	private shopWindowScripte shopClick;
	
	public AudioClip anyButton;
	
	public int priceItem;
	
	public int itemType = 1;
	
	public string playName;
	
	private bool isCreateAndroidChibi = false;
	
	private bool isCreateAndroidShuizhai = false;
	private bool isCreateAndroidNanman = false;

	// Use this for initialization
	void Start () {
		shopClick  = TempRunInfo.shoppingScripte;
	}
	
	/// <summary>
	/// In most branches id and price go through int.Parse, so non-numeric text throws. For type 1,
	/// a PorpLevel outside "0" to "5" changes nothing.
	/// </summary>
	public void UpDateThisItem(string id,string PorpLevel,string status,string price,string isUseNull,string isBuy,string isPurch,int porpnum){

		switch(itemType){
			case 1:
				
				// The level string lights that many of the five pips; "3" shows pips one to three
				// and hides four and five. Level "5" hides the price and money icon and sets
				// ItemId to 0, so clicks on a maxed item are ignored.
				switch(PorpLevel){
					
					case "0":
						porpLevelOne.alpha = 0f;
						porpLevelTwo.alpha = 0f;
						porpLevelThree.alpha = 0f;
						porpLevelFour.alpha = 0f;
						porpLevelFive.alpha = 0f;
						priceMoney.text = price;
						priceItem = int.Parse(price);
						statusTxt.text = status;
						ItemId = int.Parse(id);
					break;
					
					case "1":
					
						porpLevelOne.alpha = 1f;
						porpLevelTwo.alpha = 0f;
						porpLevelThree.alpha = 0f;
						porpLevelFour.alpha = 0f;
						porpLevelFive.alpha = 0f;
						priceMoney.text = price;
						statusTxt.text = status;
						priceItem = int.Parse(price);
						ItemId = int.Parse(id);
					break;
					
					case "2":
						porpLevelOne.alpha = 1f;
						porpLevelTwo.alpha = 1f;
						porpLevelThree.alpha = 0f;
						porpLevelFour.alpha = 0f;
						porpLevelFive.alpha = 0f;
						priceMoney.text = price;
						priceItem = int.Parse(price);
						statusTxt.text = status;
						ItemId = int.Parse(id);
					break;
					
					case "3":
					
						porpLevelOne.alpha = 1f;
						porpLevelTwo.alpha = 1f;
						porpLevelThree.alpha = 1f;
						porpLevelFour.alpha = 0f;
						porpLevelFive.alpha = 0f;
						priceMoney.text = price;
						priceItem = int.Parse(price);
						statusTxt.text = status;
						ItemId = int.Parse(id);
					break;
					
					case "4":
						porpLevelOne.alpha = 1f;
						porpLevelTwo.alpha = 1f;
						porpLevelThree.alpha = 1f;
						porpLevelFour.alpha = 1f;
						porpLevelFive.alpha = 0f;
						priceMoney.text = price;
						statusTxt.text = status;
						priceItem = int.Parse(price);
						ItemId = int.Parse(id);
					break;
					
					case "5":
					
						porpLevelOne.alpha = 1f;
						porpLevelTwo.alpha = 1f;
						porpLevelThree.alpha = 1f;
						porpLevelFour.alpha = 1f;
						porpLevelFive.alpha = 1f;
						priceMoney.text = string.Empty;
						statusTxt.text = status;
						moneyImg.alpha = 0f;
						ItemId = 0;
					break;
				}
			break;
			
			case 2:
			
				moneyImg.alpha = 1f;
				porpNum.text = porpnum.ToString();
				priceMoney.text = price;
				priceItem = int.Parse(price);
				ItemId = int.Parse(id);
				
			break;
			
			case 3:
			
				bool isPupChange = false;
			
				// isPupChange is always true here, so the test reduces to isBuy == "1". Bought
				// items show the plain sprite, and the others show the sprite with "suo" appended.
				isPupChange = true;

				if((isPurch == "1" && isPupChange == false)|| (isBuy == "1" && isPupChange == true)){
					
					if(isBuy == "1" ){
						if(isPupChange == true){					
							string str = playName;
							str.Replace("suo","*");
							// The sprite name is playName up to its first '*', or the whole name
							// when it has none.
							str = str.Split(new char[]{'*'})[0].ToString();
							porpImg.spriteName = str;
							ItemId = 0;	
						}
						
						else{
							ItemId = 0;
						}
						
						moneyImg.alpha = 0f;
						priceMoney.text = string.Empty;
					}
					else{
						moneyImg.alpha = 1f;
						priceMoney.text = price;
						priceItem = int.Parse(price);
						ItemId = int.Parse(id);
					}
					
				}
				else{
					string str = playName;
					str += "suo";
					porpImg.spriteName = str;
					ItemId = int.Parse(id);
					
					// Ids 9, 12, 13 and 14 show the RMBfuhao text instead of a price and pass a
					// price of 0 when clicked.
					if(ItemId == 9 || ItemId == 12 || ItemId == 13 || ItemId == 14)
					{
						
						
						moneyImg.alpha = 0f;
						priceMoney.text = RMBfuhao;
						priceItem = 0;
						
					}
					else{
						moneyImg.alpha = 1f;
						priceMoney.text = price;
						priceItem = int.Parse(price);
					}
					
				}
			break;
			
			case 4:
				moneyImg.alpha = 0f;
			
				// These tests use the ItemId left from before this call, since id is parsed only
				// further down. A matching entry registers its own object on the shop script.
				if(ItemId == 16){
					TempRunInfo.shoppingScripte.RoleSceneChibi = this.gameObject;
					isCreateAndroidChibi = true;
				}
				else if (ItemId == 17)
				{
					TempRunInfo.shoppingScripte.RoleSceneShuizhai = this.gameObject;
					
					isCreateAndroidShuizhai = true;
				}
				else if(ItemId == 18)
				{
					TempRunInfo.shoppingScripte.RoleSceneNanman = this.gameObject;
					
					isCreateAndroidNanman = true;
				}
				// Bought items clear the price and get ItemId 0. Others keep their parsed id, with
				// a price of 0 and the locked sprite.
				if(isBuy == "1"){
					string str = playName;
					
					priceMoney.text = string.Empty;
					porpImg.spriteName = str;
					ItemId = 0;
				}	
				else{
					ItemId = int.Parse(id);
					string str = playName;
					str += "suo";
					priceItem = 0;
					porpImg.spriteName = str;
				}
			break;
			
		}

		
	}
	
	
	public void OnClickPanelItem(){
		// An id of 0 marks an entry with nothing to buy, so the click does nothing. An id of -1 is
		// forwarded with price 0 and no sound. Any other id sends its price and plays anyButton.
		if(ItemId != 0 && ItemId != -1)
		{
			
			TempRunInfo.shoppingScripte.OnClickItemDate(ItemId,priceItem);
			AudioSource.PlayClipAtPoint(anyButton, Vector3.zero,TempRunInfo.SoundVolume);
			
		}
		
		else if(ItemId == -1){

			TempRunInfo.shoppingScripte.OnClickItemDate(ItemId,0);
			
		}
	}
}
