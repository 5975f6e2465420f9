/*
 * Loads Opreation.xml on start, or writes a default one, and copies sensitivity and volumes into
 * TempRunInfo. When the plugin check returns anything but 1, the volumes are forced to zero. It
 * then tells myBar's DragButton to read these values.
 */
using UnityEngine;
using System.IO;
public class OpreationBar : MonoBehaviour {
	public UIPanel myBar;//注意血条挂架位置
	// Use this for initialization
	void Start () {
		if(File.Exists(SXMLTool.getApplicationDataPaths+"Opreation.xml")){
			//被配置了
			RoleConfig rc=SXMLTool.XmlToObject<RoleConfig>("Opreation.xml");
		if(PluginInterface.GameMusicIsEnabledOfCMCC_Version()==1){
			// Invariant culture makes "0.7" parse the same under any device locale; a malformed
			// value throws FormatException.
			TempRunInfo.Sensitivity=float.Parse(rc.opret.Sensitivity, System.Globalization.CultureInfo.InvariantCulture);
			TempRunInfo.MusicVolume=float.Parse(rc.opret.MusicVolume, System.Globalization.CultureInfo.InvariantCulture);
			TempRunInfo.SoundVolume=float.Parse(rc.opret.SoundVolume, System.Globalization.CultureInfo.InvariantCulture);
			TempRunInfo.linshiSond=TempRunInfo.SoundVolume;
		}
		else
		{
			// Sensitivity keeps its previous value here, and the file is left as it is.
			TempRunInfo.MusicVolume=0;
			TempRunInfo.SoundVolume=0;
			TempRunInfo.linshiSond=0;
			}
		}else{
			//需要写入一个
			RoleConfig rc=new RoleConfig();
			rc.name="Opreation";
			Opretion op=new Opretion();
			op.index=1;
			if(PluginInterface.GameMusicIsEnabledOfCMCC_Version()==1)
			{
				op.Sensitivity="0.7";
				op.MusicVolume="0.4";
				op.SoundVolume="0.7";
				TempRunInfo.Sensitivity=.7f;
				TempRunInfo.MusicVolume=.4f;
				TempRunInfo.SoundVolume=.7f;
				TempRunInfo.linshiSond=.7f;
			}
			else
			{
				op.Sensitivity="0.7";
				op.MusicVolume="0";
				op.SoundVolume="0";
				TempRunInfo.Sensitivity=.7f;
				TempRunInfo.MusicVolume=.0f;
				TempRunInfo.SoundVolume=.0f;
				TempRunInfo.linshiSond=.0f;
			}
			rc.opret=op;
			SXMLTool.ObjectToXml(rc,"Opreation.xml");
		}
		// This runs last so that readOver sees the values just stored.
		myBar.GetComponent<DragButton>().readOver();
	}
	

}
