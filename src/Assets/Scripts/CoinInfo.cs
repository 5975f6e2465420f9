/*
 * Pairs a created coin GameObject with a free flag that starts true.
 */
using UnityEngine;

public class CoinInfo {

	public GameObject coinCreated;
	public bool isFree=true;
}
