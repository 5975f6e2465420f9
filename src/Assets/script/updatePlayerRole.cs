/*
 * Shows a price on a role explanation panel and destroys that panel on request.
 */
using UnityEngine;

public class updatePlayerRole : MonoBehaviour {
	
	public int moneyType=1;
	public string moneyNum;
	public GameObject playerRoleExp;
	
	public UISprite moneyImage;
	public UILabel imgMoney;
	
	public string renminbi;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Type 1 shows the coin icon and amount; any other type hides it and shows renminbi.
	/// </summary>
	public void CreatePlayerExplanation(int type,string money){
		if(type==1){
			moneyImage.alpha=1;
			imgMoney.text=money;
		}else{
			moneyImage.alpha=0;
			imgMoney.text=renminbi;
		}
	}
	
	public void  ClierRoleExp(){
		Destroy(playerRoleExp);
	}
}
