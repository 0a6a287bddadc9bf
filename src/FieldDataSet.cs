/*
 * Plain record for one map area kept as public DataContract fields with no validation: position,
 * link lists, placed corps and several integer values. The default constructor fills fixed-size
 * placeholder lists and -1 sentinels; the other constructor and Set take every field but
 * difficulty from a MapBaseDataSet instead.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;


#region 構造体：研究エリアデータセット
/// <summary>
/// 研究エリアデータセットの構造体
/// </summary>
[DataContract]
public class FieldDataSet
{
    #region フィールド
    /// <summary>
    /// id
    /// </summary>
    [DataMember] 
    public int id;

    /// <summary>
    /// 名前(TextKey)
    /// </summary>
    [DataMember] 
    public string name;

    /// <summary>
    /// 座標X
    /// </summary>
    [DataMember] 
    public float posX;

    /// <summary>
    /// 座標Y
    /// </summary>
    [DataMember] 
    public float posY;
    
    /// <summary>
    /// 配置ID
    /// </summary>
    [DataMember] 
    public List<int> link;
    
    /// <summary>
    /// 配置を移動可能か（1:可）
    /// </summary>
    [DataMember] 
    public List<int> linkm;

    /// <summary>
    /// 街（1:街中）
    /// </summary>
    [DataMember] 
    public bool head;
   
    /// <summary>
    /// 属性ID
    /// </summary>
    [DataMember] 
    public List<int> geograph;
    
    /// <summary>
    /// 配置兵
    /// </summary>
    [DataMember] 
    public List<string> corps;
    
    /// <summary>
    /// 所属
    /// </summary>
    [DataMember] 
    public List<int> material;
    
    /// <summary>
    /// 領地報酬：資金
    /// </summary>
    [DataMember] 
    public int dominion;
	
    /// <summary>
    /// 征服報酬：資金
    /// </summary>
    [DataMember] 
    public int country;
    
    /// <summary>
    /// 施設報酬：資金、建設経験値
    /// </summary>
    [DataMember] 
    public int structure;
    
    /// <summary>
    /// エリア難易度
    /// </summary>
    [DataMember] 
    public int difficulty;
	#endregion
	
	public FieldDataSet()
    {
        // -1 marks unset id, country, dominion and structure; difficulty is never assigned here
        // and stays 0.
        id = -1;
        name = string.Empty;
        head = false;
        posX = 0.0f;
        posY = 0.0f;
		// Fixed lengths: 3 corps slots, 6 link and 6 linkm entries that line up by index, 2
		// geograph and 4 material entries.
		corps = new List<string>(){string.Empty,string.Empty,string.Empty};
        link = new List<int>() { -1, -1, -1, -1, -1, -1 };
		linkm = new List<int>(){ 0, 0, 0, 0, 0, 0 };
        geograph = new List<int>(){0,0};
        material = new List<int>() { -1, -1, -1, -1 };
	   	country = -1;
	   	dominion = -1;
	   	structure = -1;
	}
    
    public FieldDataSet(MapBaseDataSet d)
    {
       // Runs without the default constructor, so every field comes from d except difficulty,
       // which stays 0.
       Set(d);
    }

    /// <summary>
    /// d must not be null; lists are taken through the Copy extension, and difficulty keeps
    /// whatever value it already had.
    /// </summary>
    public void Set(MapBaseDataSet d)
    {
		 id = d.id;
		 name = d.name;
		 head = d.head;
		 posX = d.posX;
		 posY = d.posY;
		 corps = d.corps.Copy(); ;
		 link = d.link.Copy();
		 linkm = d.linkm.Copy();
		 geograph = d.geograph.Copy();
		 material = d.material.Copy();
		 country=d.country;
		 dominion=d.dominion;
		 structure=d.structure;

    }
}
#endregion 
