/*
 * Fades background music in while the run is playing and cuts it to silence once it stops.
 */
using UnityEngine;

public class bgAdiuoScript : MonoBehaviour {
	AudioSource BgVolume;
	private csTempleRun cs;
	private bool isFadedIn = false;
	void Awake()
	{ 
		BgVolume=(AudioSource)transform.gameObject.GetComponent(typeof(AudioSource));
		BgVolume.volume = 0;
		cs= (csTempleRun)GameObject.Find("prefab_TempleRun").GetComponent(typeof(csTempleRun));
	}

	// Use this for initialization
	void Start () {
	}

	void Update () {
		if(cs.isPlayingGame&&isFadedIn==false){
			// Volume climbs by deltaTime each frame, so reaching a MusicVolume of 1 takes about
			// one second; it then clamps and stops.
			if(BgVolume.volume<TempRunInfo.MusicVolume)
			BgVolume.volume+=Time.deltaTime;
			else
			{
				BgVolume.volume=TempRunInfo.MusicVolume;
				isFadedIn=true;
			}
		}else if(cs.isPlayingGame==false&&BgVolume.volume!=0){
			BgVolume.volume=0;
			isFadedIn=false;
		}
	}
}
