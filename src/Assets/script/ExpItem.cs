using UnityEngine;

// One row of the achievements panel (prefab itemExp): medal by type (1 gold, 2 silver, 3 bronze), name, condition, reward, and a mark once reached.
public class ExpItem : MonoBehaviour
{
	public UISprite expImag;
	public UILabel expName;
	public UILabel expCondition;
	public UILabel expReward;
	public GameObject reachSign;

	public void createItem(int expId, string type, string name, string condition, string reward, string isReach)
	{
		switch (type)
		{
			case "1":
				expImag.spriteName = "ExpJin";
				break;
			case "2":
				expImag.spriteName = "ExpYin";
				break;
			case "3":
				expImag.spriteName = "ExpTong";
				break;
		}
		expName.text = name;
		expCondition.text = condition;
		expReward.text = reward;
		NGUITools.SetActive(reachSign, isReach == "1");
	}
}
