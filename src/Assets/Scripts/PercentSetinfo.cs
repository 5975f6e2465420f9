/*
 * A plain data pair of a distance and its percent.
 */
using UnityEngine;

public class PercentSetinfo  {

	public int distance;
	public float percent;
	
}
