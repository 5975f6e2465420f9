using UnityEngine;
using System.IO;
using System.Xml.Serialization;

// Reads and writes the data classes as XML files (XmlSerializer); plain names are kept in the persistent data folder.
public static class SXMLTool
{
	public static string getApplicationDataPaths
	{
		get { return Application.persistentDataPath + "/"; }
	}
	
	public static T XmlToObject<T>(string file)
	{
		return MainXmlToObject<T>(getApplicationDataPaths + file);
	}
	
	public static void ObjectToXml(object obj, string file)
	{
		using (StreamWriter writer = new StreamWriter(getApplicationDataPaths + file))
		{
			new XmlSerializer(obj.GetType()).Serialize(writer, obj);
		}
	}
	
	public static T MainXmlToObject<T>(string fullPath)
	{
		using (StreamReader reader = new StreamReader(fullPath))
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}
	}
	
	public static T XmlTopost<T>(string xml)
	{
		using (StringReader reader = new StringReader(xml))
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}
	}
}
