/*
 * Places its GameObject at fixed local x offsets: MoveOut sends it to -800, 800 or 130 for
 * panelTyp 1, 2 or 3, and MoveInPanel returns it to the local origin for any of those. Other
 * panelTyp values leave the position unchanged.
 */
using UnityEngine;

public class MoveUIPanel : MonoBehaviour {
    /// 移动的面板的类型  1代表是向左移动  2代表是向右移动

    public int panelTyp = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Only the x position changes; y and z are set to zero along with it, so any earlier vertical
    /// offset is lost.
    /// </summary>
    public void MoveOut()
    {
        switch (panelTyp)
        {
            case 1:
                {
                    transform.localPosition = new Vector3(-800f, 0f, 0f);
                    break;
                }
            case 2:
                {
                    transform.localPosition = new Vector3(800f, 0f, 0f);
                    break;
                }
            case 3:
                {
                    transform.localPosition = new Vector3(130f, 0f, 0f);
                    break;
                }
        }
    }
    public void MoveInPanel()
    {
        switch (panelTyp)
        {
            case 1:
                {
                    transform.localPosition = new Vector3(0f, 0f, 0f);
                    break;
                }
            case 2:
                {
                    transform.localPosition = new Vector3(0f, 0f, 0f);
                    break;
                }
            case 3:
                {
                    transform.localPosition = new Vector3(0f, 0f, 0f);
                    break;
                }
        }
    }

}
