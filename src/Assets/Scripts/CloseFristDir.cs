/*
 * Shows exactly one of two direction meshes, left or right, according to createLtitl's flag.
 */
using UnityEngine;

public class CloseFristDir : MonoBehaviour {
	public GameObject leftDir;
	public GameObject rightDir;

	public void createLtitl(bool isLeft)
	{
		if (isLeft) {
			leftDir.GetComponent<MeshRenderer>().enabled = true;
			rightDir.GetComponent<MeshRenderer>().enabled = false;
		}else{
			leftDir.GetComponent<MeshRenderer>().enabled = false;
			rightDir.GetComponent<MeshRenderer>().enabled = true;
		}
	}
	
}
