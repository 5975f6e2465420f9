/*
 * Holds three scene object references set in the editor; Start does nothing.
 */
using UnityEngine;

public class andriodOpenShopItem : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

    public GameObject rolChibi;
    public GameObject rolShuizhai;
    public GameObject rolnanman;
}
