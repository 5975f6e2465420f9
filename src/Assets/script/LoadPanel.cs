using UnityEngine;

// The loading panel, kept across levels; when the menu sets a newer one, TempRunInfo.setLaod drops this one.
public class LoadPanel : MonoBehaviour
{
	public void DestryLaod()
	{
		Destroy(gameObject);
	}
}
