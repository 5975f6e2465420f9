/*
 * Fills one leaderboard row from values handed in by WeiboBoardPanelController, or turns the row
 * into an empty placeholder. Every label and the picture are checked for null before use, so a
 * prefab may leave any of them unassigned.
 */
using UnityEngine;

public class WeiboRankItem : MonoBehaviour
{
	public GameObject highlightBg;
	public GameObject blank;
	public UITexture weiboPicture;
	public UILabel weiboID;
	public UILabel weiboRank;	
	public UILabel weiboScore;	
	public UILabel weiboScore1;	
	public UILabel weiboScore2;	
	public UILabel weiboScore3;	
	public UILabel weiboScore4;
	
	/// <summary>
	/// Shows the blank marker and hides the highlight, the name, the picture, the rank and all five
	/// score labels, so the row reserves space without any content.
	/// </summary>
	public void setIsBlank()
	{
		if (blank != null)
		{
			blank.gameObject.SetActiveRecursively(true);
		}
		
		if (highlightBg != null)
		{
			highlightBg.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboID != null)
		{
			weiboID.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboPicture != null)
		{
			weiboPicture.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboRank != null) {
			weiboRank.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboScore != null)
		{
			weiboScore.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboScore1 != null)
		{
			weiboScore1.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboScore2 != null)
		{
			weiboScore2.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboScore3 != null)
		{
			weiboScore3.gameObject.SetActiveRecursively(false);
		}
		
		if (weiboScore4 != null)
		{
			weiboScore4.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Uses the same truncation as the panel's own name label: up to five characters show whole,
	/// and longer names become the first four plus "..".
	/// </summary>
	public void setID(string name)
	{
		if (weiboID != null) {
			if (name.Length <= 5) {
				weiboID.text = name;
			} else {
				weiboID.text = name.Substring(0, 4) + "..";
			}
		}
	}
	
	public void setRank(int rank)
	{
		if (weiboRank != null) {
			weiboRank.text = rank.ToString();
		}
	}
	
	public void setScore(int score)
	{
		if (weiboScore != null) {
			weiboScore.text = score.ToString();
		}
	}
	
	public void setScore1(int score)
	{
		if (weiboScore1 != null) {
			weiboScore1.text = score.ToString();
		}
	}
	
	public void setScore2(int score)
	{
		if (weiboScore2 != null) {
			weiboScore2.text = score.ToString();
		}
	}
	
	public void setScore3(int score)
	{
		if (weiboScore3 != null) {
			weiboScore3.text = score.ToString();
		}
	}
	
	public void setScore4(int score)
	{
		if (weiboScore4 != null) {
			weiboScore4.text = score.ToString();
		}
	}
	
	/// <summary>
	/// The panel asks for a picture download only when this returns true, so rows without a picture
	/// slot cause no request.
	/// </summary>
	public bool isNeedPicture()
	{
		return (weiboPicture != null);
	}
	
	public UITexture getPicture()
	{
		return weiboPicture;
	}
	
	/// <summary>
	/// Builds a fresh material on each call, and leaves it without a texture when texture is null,
	/// in the same way as the panel's onGetPicture.
	/// </summary>
	public void setPicture(Texture2D texture)
	{
		if (weiboPicture != null) {
			Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
			if (texture != null)
			{
				material.SetTexture("_MainTex", texture);				
			}
			weiboPicture.material = material;
		}
	}
	
	/// <summary>
	/// When true, the highlight background is shown and all present labels turn white; when false,
	/// the background is hidden and the labels turn black.
	/// </summary>
	public void setHighlightMode(bool mode)
	{
		if (mode) {
			highlightBg.SetActiveRecursively(true);			
			if (weiboID != null) {
				weiboID.color = Color.white;
			}
			if (weiboRank != null) {
				weiboRank.color = Color.white;
			}
			if (weiboScore != null) {
				weiboScore.color = Color.white;
			}
			if (weiboScore1 != null) {
				weiboScore1.color = Color.white;
			}
			if (weiboScore2 != null) {
				weiboScore2.color = Color.white;
			}
			if (weiboScore3 != null) {
				weiboScore3.color = Color.white;
			}
			if (weiboScore4 != null) {
				weiboScore4.color = Color.white;
			}
		} else {
			highlightBg.SetActiveRecursively(false);
			if (weiboID != null) {
				weiboID.color = Color.black;
			}
			if (weiboRank != null) {
				weiboRank.color = Color.black;
			}
			if (weiboScore != null) {
				weiboScore.color = Color.black;
			}
			if (weiboScore1 != null) {
				weiboScore1.color = Color.black;
			}
			if (weiboScore2 != null) {
				weiboScore2.color = Color.black;
			}
			if (weiboScore3 != null) {
				weiboScore3.color = Color.black;
			}
			if (weiboScore4 != null) {
				weiboScore4.color = Color.black;
			}
		}
	}
}
