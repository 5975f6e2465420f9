/*
 * Data classes for a list of friends' scores, which UserFriendConfig writes to an XML file through
 * SXMLTool.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

public class UserFriendConfig
{
	public  List<FriendAttackInfo > friendList=new List<FriendAttackInfo>();
    public UserFriendConfig()
    {
    }
    /// <summary>
    /// Writes this whole object, friendList included, to path.
    /// </summary>
    public void save(string path)
    {
        SXMLTool.ObjectToXml(this, path);
    }
}
public class FriendAttackInfo
{
	public long weiboid;
	public string friendname;
	public int ranking;
	public string picture;
	public int scoreGroup;
	public int highscore;
	public int i_extra_0;
	public int i_extra_1;
	public int i_extra_2;
	public int i_extra_3;
}
