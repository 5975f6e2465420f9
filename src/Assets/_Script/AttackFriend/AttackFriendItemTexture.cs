/*
 * Texture callback that gives the UITexture passed as arg a new Unlit/Transparent Colored
 * material, with the loaded texture set when it is not null.
 */
using UnityEngine;

public class AttackFriendItemTexture : MonoBehaviour {
	
	void onGetPicture(object arg,Texture2D texture)
	{	
		UITexture uiTexture = (UITexture)arg;
		if (uiTexture != null)
		{	
			Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
			
			if(texture!=null){
				mat.SetTexture("_MainTex", texture);
			}
			uiTexture.material = mat;
		}
	}
}
