/*
 * Builds a registry of skill classes by scanning every loaded assembly for types marked with
 * SkillClassSetupAttribute, inherited attributes included. datas holds each type and sbdatas a
 * prototype instance at the same index, so an id or name match on a prototype picks the type to
 * instantiate. Each lookup returns a new instance, or null when nothing matches. The setBase
 * overloads then bind it to its divisions and units.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleSystem;
using DataSet;
using System;
using System.Reflection;

namespace SkillConfig {
[Serializable]
public class SkillListControl
{
	[NonSerialized]
	List<Type> datas;
	[NonSerialized]
	List<SkillBase> sbdatas;
	public int listCount{get{return datas.Count;}}
	
	public SkillListControl()
	{
		datas = new List<Type>();
		sbdatas = new List<SkillBase>();
		SetClassData();
	}

    // Setting
    public void SetClassData()
    {
        foreach(var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            foreach(var type in assembly.GetTypes())
            {
                //アトリビュートを持ってないタイプを取得しないように
                if(type.GetCustomAttributes(typeof(SkillClassSetupAttribute), true).Length == 0)
                    continue;
                
                this.AddClassType(type);
            }
         }

         Debug.Log("Create SkillListControl instance.{0}/{1}".Params(datas.Count, sbdatas.Count));
    }

    public void AddClassType(Type t)
    {
        datas.Add(t);
        // Each registered type needs a public parameterless constructor and must be a SkillBase,
        // or the cast fails. Adding to both lists together keeps their indices aligned.
        sbdatas.Add((SkillBase)Activator.CreateInstance(t));
    }
	
	//Skill取得
	public SkillBase getClassFindType(string s)
	{
		foreach(var e in datas)
		{
			// Matching is by the type's full name, namespace included; the first match wins.
			if(e.FullName == s)
			{
				SkillBase ex = (SkillBase)Activator.CreateInstance(e);
				return ex;
			}
		}
		return null;
	}
	
	public SkillBase getClassFindType(string s, object[] d)
	{
		foreach(var e in datas)
		{
			if(e.FullName == s)
			{
				SkillBase ex = (SkillBase)Activator.CreateInstance(e, d);
				return ex;
			}
		}
		return null;
	}

	public SkillBase getClassFindId(string s)
	{
		for(int i=0;i<sbdatas.Count;i++)
		{
			// Only the first prototype with that id is used, and a new instance is built rather
			// than the prototype being returned.
			if(sbdatas[i].id == s)
			{
				return (SkillBase)Activator.CreateInstance(datas[i]);
			}
		}
		return null;
	}
	
	public SkillBase getClassFindId(string s, object[] d)
	{
		for(int i=0;i<sbdatas.Count;i++)
		{
			if(sbdatas[i].id == s)
			{
				// d is passed to the constructor, so its contents must match a constructor of that
				// type.
				return (SkillBase)Activator.CreateInstance(datas[i], d);
			}
		}
		return null;
	}
	
	public SkillBase getClassFindId(string s, DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d)
	{
		SkillBase sb = getClassFindId(s);

		if(sb != null)
		{
			sb.setBase(fd, td, f, d);
		}
		return sb;
	}
	public SkillBase getClassFindId(string s, DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int p)
	{
		SkillBase sb = getClassFindId(s);
		
		if(sb != null)
		{
			// The overload with p passes -1 and p as setBase's two extra arguments.
			sb.setBase(fd, td, f, d, -1, p);
		}
		return sb;
	}

	public SkillBase getClassFindName(string s)
	{
		for(int i=0;i<sbdatas.Count;i++)
		{
			// Name matches, like id matches, return a new instance of the first matching type.
			if(sbdatas[i].name == s)
			{
				return (SkillBase)Activator.CreateInstance(datas[i]);
			}
		}
		return null;
	}
	
	public SkillBase getClassFindName(string s, DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d)
	{
		SkillBase sb = getClassFindName(s);
		
		if(sb != null)
		{
			sb.setBase(fd, td, f, d);
		}
		return sb;
	}
	
	public SkillBase getClassFindName(string s, DivisionData fd, List<DivisionData> td, UnitData f, List<UnitData> d, int p)
	{
		SkillBase sb = getClassFindName(s);
		
		if(sb != null)
		{
			sb.setBase(fd, td, f, d, -1, p);
		}
		return sb;
	}
	
	//全インスタンスの配列コピー
	public SkillBase[] getClassAllInstance()
	{	return sbdatas.ToArray();	}
}

}
