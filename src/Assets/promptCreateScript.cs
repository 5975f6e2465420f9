/*
 * Forwards a prompt's id, price and type to ClosePromptScripte on itemPanel.
 */
using UnityEngine;

public class promptCreateScript : MonoBehaviour {
	
	public GameObject itemPanel;
	
	
	public void createPrompt(int id, int price,int type)
	{
		
		itemPanel.GetComponent<ClosePromptScripte>().UpdateChangePanel(id,price,type);
		
	}
}
