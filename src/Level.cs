/*
 * Holds one level's number, pad count, name and status.
 */
using UnityEngine;

[System.Serializable]
public class Level
{

	public int levelNo;
	public int levelPads;
	public string levelName;
	public int levelStatus;

	public Level(int lvn,int lvp,string lNm,int lSt)
	{
		levelNo = lvn;
		levelPads = lvp;
		levelName = lNm;
		levelStatus = lSt;
	}

	virtual public string lCode()
	{
		// For example, 3 pads named Start give LLD(3,"Start");
		string l=("LLD(");
		l= l + levelPads + ",\"" + levelName + "\");";
		return l;
	}
}
