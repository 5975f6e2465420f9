/*
 * Notice dialog. init swaps in the alternate text for type 2 and registers the dialog in
 * TempRunInfo.ramCard. Its OK button resumes a running game and then destroys the dialog instance
 * it finds by name.
 */
using UnityEngine;
using JalriTo.Board;
public class CloseNoRamCard : MonoBehaviour {
	public int type = 1;
	public string SamsungString;
	public UILabel TextLabel;
	public bool destroFlag = false;
    public bool isPlayGameIng = false;
	// Use this for initialization
	void Start () {
	
	}
	public void init()
	{
		if (type == 2) {

			TextLabel.text = SamsungString;
		}
		TempRunInfo.ramCard = (CloseNoRamCard)this.gameObject.GetComponent (typeof(CloseNoRamCard));
	}
	public void OnClickPassOk()
	{
		// The dialog is found by its clone name, so an instance with a different name is not
		// destroyed or unregistered, even though the game still resumes.
		GameObject boy = GameObject.Find("AndroidNotRamCord(Clone)");
        if (isPlayGameIng == true)
        {
            csTempleRun playG = (csTempleRun)(GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun)));
            // When shown mid-game, the button calls AndroidUseBeReborn(false) and restores normal
            // time scale.
            playG.AndroidUseBeReborn(false);
            Time.timeScale = 1;
        }

		if(boy != null)
		{
			DestroyObject(boy);
			TempRunInfo.ramCard = null;
		}
	}

	public void ClockGameObject()
	{
	}
	// Update is called once per frame

	void Update () {
	}
}
