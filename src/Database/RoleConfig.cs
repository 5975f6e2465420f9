using System.Collections.Generic;

// The saved data (XmlSerializer): PlayerName.xml, ScoringSave.xml, ShopBuyMony.xml and Opreation.xml hold a RoleConfig;
// ShopPorp.xml, Exploits.xml and SaveUserAction.xml hold the lists below. Numbers are kept as strings, as the callers read them.
public class RoleConfig
{
	public string name;
	public Weapon weapon;
	public List<ShopBuyMony> buy = new List<ShopBuyMony>();
	public ScoringSave Scoring;
	public Opretion opret;
}

// The player: chosen hero and level, newbie guide done, levels unlocked.
public class Weapon
{
	public int index;
	public string Name;
	public string ScenseId;
	public string NewbieGuide;
	public string CheckpointOne;
	public string CheckpointTwo;
	public string CheckpointThree;
	public string CheckpointFour;
}

public class ScoringSave
{
	public int index;
	public string GoldMass;
	public ScoringMass onemass = new ScoringMass();
	public ScoringMass twomass = new ScoringMass();
	public ScoringMass threemass = new ScoringMass();
	public ScoringMass fourmass = new ScoringMass();
}

// One level's records and totals.
public class ScoringMass
{
	public string MaxScoring;
	public string MaxKillerNumber;
	public string MaxKimiNumber;
	public string AllScoring;
	public string AllKillerNumber;
	public string AllKimiNumber;
	public string AllPlayNum;
}

// Heroes owned ("1"), built from the shop's playRole.
public class HeroMessage
{
	public int index;
	public string heroOne;
	public string heroTwo;
	public string heroThree;
	public string heroFour;
	public string heroFive;
	public string heroSix;
	public string heroSeven;
	public string heroEight;
	public string heroNine;
}

// Settings (float strings).
public class Opretion
{
	public int index;
	public string Sensitivity;
	public string MusicVolume;
	public string SoundVolume;
}

// An App Store purchase already credited.
public class ShopBuyMony
{
	public int index;
	public string productIdentifier;
	public string quantity;
	public string transactionId;
}

public class RoleConfigShopPorp
{
	public List<ShopUpLevelItem> porpUpLevelList = new List<ShopUpLevelItem>();
	public List<ShopUsePorpItem> usePorp = new List<ShopUsePorpItem>();
	public List<ShopPlayRole> playRole = new List<ShopPlayRole>();
}

// Props 1-5: level 0-5, price and text of each next level.
public class ShopUpLevelItem
{
	public string PorpId;
	public string PorpLevel;
	public string LevelOnePrice;
	public string LevelTwoPrice;
	public string LevelThreePrice;
	public string LevelFourPrice;
	public string LevelFivePrice;
	public string LevelOnePorpStatus;
	public string LevelTwoPorpStatus;
	public string LevelThreePorpStatus;
	public string LevelFourPorpStatus;
	public string LevelFivePorpStatus;
}

// Consumables 6-7.
public class ShopUsePorpItem
{
	public string PorpId;
	public string Price;
	public string num;
	public string isUseNull;
}

// Heroes 8-15 and levels 16-18.
public class ShopPlayRole
{
	public string PlayId;
	public string PlayPrice;
	public string isBuy;
	public string isPurch;
}

// Achievements: expIds 1-3, 4-6, 7-9, 10-12 per level, 13-31 for all.
public class RoleConfigExploits
{
	public List<orderKey> onescene = new List<orderKey>();
	public List<orderKey> twoscene = new List<orderKey>();
	public List<orderKey> threescene = new List<orderKey>();
	public List<orderKey> fourscene = new List<orderKey>();
	public List<orderKey> publicscene = new List<orderKey>();
}

// The user-action log kept while offline.
public class RoleConfigSaveUserAction
{
	public List<SaveAction> SaveUserAction = new List<SaveAction>();
}

public class SaveAction
{
	public int index;
	public string saveaction;
	public string actionTime;
}

// Friends' best distances per level, for the markers during a run.
public class RoleConfigDistWeiBo
{
	public List<WeiBoKey> onescene;
	public List<WeiBoKey> twoscene;
	public List<WeiBoKey> threescene;
	public List<WeiBoKey> fourscene;
}

public class WeiBoKey
{
	public int index;
	public string friendsName;
	public string friendsDeath;
}
