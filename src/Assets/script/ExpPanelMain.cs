using UnityEngine;

// The achievements panel of the main menu (object "ExpPanel"; MainPanel.createExpPanel makes its rows).
// Hidden once the menu has loaded, shown by the menu's achievements button; closing it hands the menu back.
public class ExpPanelMain : MonoBehaviour
{
	public GameObject[] parts;
	private MainPanel main;

	public void sendOverClick()
	{
		Show(false);
	}

	public void OnClickOpenExp()
	{
		main = TempRunInfo.isMainObject.GetComponent<MainPanel>();
		Show(true);
		TempRunInfo.CurrentCommanndObject = gameObject;
	}

	public void OnClickCellBacke()
	{
		Show(false);
		if (main != null)
		{
			main.OnClosePassMy();
		}
	}

	public void androidCallBackClick()
	{
		OnClickCellBacke();
	}

	void Show(bool isSee)
	{
		for (int i = 0; i < parts.Length; i++)
		{
			NGUITools.SetActive(parts[i], isSee);
		}
	}
}
