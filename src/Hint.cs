using UnityEngine;

/// <summary>
/// One ball's solution for a level: when and from where it is launched, and when it is detonated.
/// </summary>
[System.Serializable]
public class Hint
{
	public int levelNo;
	public int ballNo;
	public float launchTime;
	public float beginX;
	public float beginZ;
	public float launchX;
	public float launchZ;
	public float detTime;

	public Hint(int lvn, int bn, float lt, float bx, float bz, float lx, float lz, float dt)
	{
		levelNo = lvn;
		ballNo = bn;
		launchTime = lt;
		beginX = bx;
		beginZ = bz;
		launchX = lx;
		launchZ = lz;
		detTime = dt;
	}

	/// <summary>
	/// The LHD call that FloorScript.LHD reads back.
	/// </summary>
	virtual public string hCode()
	{
		return System.FormattableString.Invariant($"LHD({ballNo},{launchTime},{beginX},{beginZ},{launchX},{launchZ},{detTime});");
	}
}
