/*
 * Fills the hero and stage selection screen from the shared TempRunInfo state. init shows the
 * chosen hero's name and sprite, the stored best records for the stage picked by ScanId, that
 * stage's locked or open picture and the prop counts, and then sets that stage's flag on the
 * playGame component. UpdateProp refreshes only the prop counts, and OnChangeHero refreshes only
 * the hero name and sprite, so either can run after init without redoing the rest.
 */
using UnityEngine;

public class OnButtonClickStaterGame : MonoBehaviour {

	public UILabel heroNameString;
	public UISprite heroImg;
	public UILabel MaxScor, MaxKill, MaxKimi;
	/// <summary>
	/// ScanId selects the stage, from 1 to 4; any other value leaves the records, the checkpoint
	/// picture and the playGame flags untouched.
	/// </summary>
	public int ScanId=1;//读档关卡
	public UISprite Checkpoint;
	/// <summary>
	/// Display names for each hero id; the id in TempRunInfo.playerName.Name decides which of these
	/// fields goes into heroNameString.
	/// </summary>
	public string guanyu,zhaoyun,zhangfei,xiaoqiao,lvbu,menghuo;
	public UISprite andriodCheckPoint;
	public string caocao,daqiao,diaochan;
	public UILabel shengmingPorpNum;
	public UILabel wudiPorpNum;
	public GameObject blackLineAndriod;
	public GameObject AndriodText;
	public GameObject playGame;
	// Use this for initialization
	void Start () {
	}
	
	/**初始化**/
	public void init(){
		// Nothing on the screen is updated while no player record is loaded.
		if(TempRunInfo.playerName!=null){
			if(this.blackLineAndriod!=null){
				// The line object is destroyed once and the field is cleared, so later init calls
				// skip this step.
				Object.DestroyObject(blackLineAndriod);
				this.blackLineAndriod=null;
			}
			// An id not listed here leaves the previous name text in place, but the sprite below
			// is still set.
			switch(TempRunInfo.playerName.Name){
			case "guanyu"://关羽
				heroNameString.text=this.guanyu;
				break;
			case "zhangfei"://张飞
				heroNameString.text=this.zhangfei;
				break;
			case "zhaoyun"://赵云
				heroNameString.text=this.zhaoyun;
				break;
			case "diaochan"://貂蝉
				heroNameString.text=this.diaochan;
				break;
			case "lvbu":
				heroNameString.text=this.lvbu;
				break;
			case "caocao":
				heroNameString.text=caocao;
				break;
			case "daqiao":
				heroNameString.text=daqiao;
				break;
			case "xiaoqiao":
				heroNameString.text=this.xiaoqiao;
				break;
			case "menghuo":
				heroNameString.text=this.menghuo;
				break;
			}
			// The sprite name is the raw hero id, for example "lvbu", so each id needs a sprite of
			// the same name.
			heroImg.spriteName = TempRunInfo.playerName.Name;//翻页显示英雄名称
			// Each ScanId block copies that stage's stored records into the labels as text; stage
			// 1 gets no checkpoint picture change below.
			if(ScanId==1){
				MaxScor.text = TempRunInfo.scoring.onemass.MaxScoring;
				MaxKill.text = TempRunInfo.scoring.onemass.MaxKillerNumber;
				MaxKimi.text = TempRunInfo.scoring.onemass.MaxKimiNumber;
			}
			if(ScanId==2)
			{
				MaxScor.text = TempRunInfo.scoring.twomass.MaxScoring;
				MaxKill.text = TempRunInfo.scoring.twomass.MaxKillerNumber;
				MaxKimi.text = TempRunInfo.scoring.twomass.MaxKimiNumber;
			}
			if(ScanId==3)
			{
				MaxScor.text = TempRunInfo.scoring.threemass.MaxScoring;
				MaxKill.text = TempRunInfo.scoring.threemass.MaxKillerNumber;
				MaxKimi.text = TempRunInfo.scoring.threemass.MaxKimiNumber;
			}
			if(ScanId==4){
				MaxScor.text = TempRunInfo.scoring.fourmass.MaxScoring;
				MaxKill.text = TempRunInfo.scoring.fourmass.MaxKillerNumber;
				MaxKimi.text = TempRunInfo.scoring.fourmass.MaxKimiNumber;
			}
			if(ScanId==2)
			{//根据进度读取
				// A checkpoint value of "0" shows the locked picture and turns AndriodText on; any
				// other value, null included, shows the open picture and hides AndriodText.
				if(TempRunInfo.playerName.CheckpointTwo=="0"){
					Checkpoint.spriteName="chibisuo";
					NGUITools.SetActive(this.AndriodText,true);
				}
				else
				{
					Checkpoint.spriteName="chibi";//根据进度读取
					NGUITools.SetActive(this.AndriodText,false);
				}
			}
			if(ScanId==3)
			{
				if(TempRunInfo.playerName.CheckpointThree=="0"){
					Checkpoint.spriteName="shuizhaisuo";
					NGUITools.SetActive(this.AndriodText,true);
				}
				else{
					Checkpoint.spriteName="shuizhai";
					NGUITools.SetActive(this.AndriodText,false);
				}
			}
			if(ScanId==4){
				if(TempRunInfo.playerName.CheckpointFour=="0"){
					NGUITools.SetActive(this.AndriodText,true);
					Checkpoint.spriteName="andriodnanmansuo";
				}
				else{
					Checkpoint.spriteName="nanman";
					NGUITools.SetActive(this.AndriodText,false);
				}
			}
			// PorpId "6" writes its count into wudiPorpNum, and "7" blanks shengmingPorpNum
			// instead of showing a count; other ids are ignored, and if an id appears twice the
			// last entry wins.
			for(int i=0;i<TempRunInfo.shopPorp.usePorp.Count;i++){
				ShopUsePorpItem item=TempRunInfo.shopPorp.usePorp[i];
				if(item.PorpId=="6"){
					wudiPorpNum.text=item.num;
				}else if(item.PorpId=="7"){
					shengmingPorpNum.text=string.Empty;
				}
			}
			// Only the flag matching ScanId is set to true; flags set by earlier calls are not
			// cleared here.
			if(ScanId==1)
				this.playGame.GetComponent<playGame>().item1=true;
			else if(ScanId==2)
				this.playGame.GetComponent<playGame>().item2=true;
			else if(ScanId==3)
				this.playGame.GetComponent<playGame>().item3=true;
			else if(ScanId==4)
				this.playGame.GetComponent<playGame>().item4=true;
		}
	}
	
	/**更新道具**/
	public void UpdateProp(){
		// This is the same prop loop as in init, but it runs without the playerName check.
		for(int i=0;i<TempRunInfo.shopPorp.usePorp.Count;i++){
			ShopUsePorpItem item=TempRunInfo.shopPorp.usePorp[i];
			if(item.PorpId=="6"){
				wudiPorpNum.text=item.num;
			}else if(item.PorpId=="7"){
				shengmingPorpNum.text=string.Empty;
			}
		}
	}

	
	/**当英雄切换时**/
	public void OnChangeHero(){
		// Unlike init, this reads TempRunInfo.playerName without a null check, so a player must
		// already be loaded.
		switch(TempRunInfo.playerName.Name){
		case "guanyu"://关羽
			heroNameString.text=this.guanyu;
			break;
		case "zhangfei"://张飞
			heroNameString.text=this.zhangfei;
			break;
		case "zhaoyun"://赵云
			heroNameString.text=this.zhaoyun;
			break;
		case "diaochan"://貂蝉
			heroNameString.text=this.diaochan;
			break;
		case "lvbu":
			heroNameString.text=this.lvbu;
			break;
		case "caocao":
			heroNameString.text=caocao;
			break;
		case "daqiao":
			heroNameString.text=daqiao;
			break;
		case "xiaoqiao":
			heroNameString.text=this.xiaoqiao;
			break;
		case "menghuo":
			heroNameString.text=this.menghuo;
			break;
		}
		heroImg.spriteName = TempRunInfo.playerName.Name;
	}
	
}
