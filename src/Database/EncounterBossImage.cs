using UnityEngine;

// The "boss ahead" picture of a run: it registers itself as TempRunInfo.EncounterBoss and waits hidden;
// TempRunInfo.playEncounterBossImage shows it for the second before the boss battle starts.
public class EncounterBossImage : MonoBehaviour
{
	public float showTime = 1f;

	void Awake()
	{
		TempRunInfo.EncounterBoss = gameObject;
		NGUITools.SetActive(gameObject, false);
	}

	public void PlayerImage()
	{
		NGUITools.SetActive(gameObject, true);
		CancelInvoke("HideImage");
		Invoke("HideImage", showTime);
	}

	void HideImage()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
