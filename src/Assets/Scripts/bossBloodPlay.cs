/*
 * Shows boss health as the x scale of bloodImg, shrinking it gradually after each UpdateBossBlood
 * call and destroying the object once it reaches zero.
 */
using UnityEngine;

public class bossBloodPlay : MonoBehaviour {

    public int UnderAttack = 0;
    public UISprite bloodImg;
    private float oneAttackDonw = 0.0f;
    private float blood = 0.84f;
    private float anNowBlood = 0.84f;
    private float anCellBlood = 0.84f;
    private bool isBloodPlay = false;
    
	// Use this for initialization
	void Start () {
     
        // The full 0.84 is split over UnderAttack hits; with UnderAttack 4, each hit removes 0.21.
        oneAttackDonw = blood / UnderAttack;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (isBloodPlay)
        {
            if (anCellBlood > anNowBlood)
            {
                // The bar steps down 0.02 per frame, so a 0.21 hit plays over about 11 frames
                // before snapping to the target.
                anCellBlood -= 0.02f;
                bloodImg.transform.localScale = new Vector3(anCellBlood, 0.064f, 1);
            }
            else
            {
                anCellBlood = anNowBlood;
                bloodImg.transform.localScale = new Vector3(anCellBlood, 0.064f, 1);
                isBloodPlay = false;
            }
        }

        if (anCellBlood <= 0)
        {
            Destroy(transform.gameObject);
        }
	}

    public void UpdateBossBlood()
    {
        anNowBlood -= oneAttackDonw;
        isBloodPlay = true;
    }


}
