using System;
using UnityEngine;

/// <summary>
/// Serializable so Unity can store these values with a scene or asset.
/// </summary>
[System.Serializable]
public struct WallCurved {
	public int level;
	public int usn; // unique sequence number
	public float xc;
	public float yc;
	public float zc;
	public float r1;
	public float r2;
	public int sa;// start angle
	public int ea; // end angle
	public float ht; // height
	public float btm; // the bottom's height above ground-level
	public int an; // turn about y
	public int tlt; // turn about x
	public int skw; // turn about z
	public int typ; // type of wall: units the kind, tens the colour
	public float spd; // speed at which wall moves
	public float spn; // speed at which wall spins
	public float rot; // speed at which wall rotates
	public float bob; // bobbing rate, pause percent in the hundreds
	public float ppox; // position offset x-axis
	public float ppoy; // position offset y-axis
	public float ppoz; // position offset z-axis
	public int pprx; // rotation offset x-axis
	public int ppry; // rotation offset y-axis
	public int pprz; // rotation offset z-axis
	public float ppdi; // delay before the first move
	public float pptt; // time to the offset
	public float pptb; // time back
	public float ppdb; // delay at the offset
	public float ppde; // delay back home

	/// <summary>
	/// Arguments map one-to-one, in order, onto the fields. No value is checked or clamped.
	/// </summary>
	public WallCurved (int lv, int usn, float x, float y, float z, float r1, float r2, int sa, int ea,
	float ht, float btm, int an, int tl, int sk, int ty, float sd, float sn, float r, float b,
	float pox, float poy, float poz, int prx, int pry, int prz, float pdi,float ptt, float ptb, float pdb, float pde) {
		level = lv;
		this.usn = usn; // unique sequence number
		this.xc = x;
		this.yc = y;
		this.zc = z;
		this.r1 = r1;
		this.r2 = r2;
		this.sa = sa; // start angle
		this.ea = ea; //end angle
		this.ht = ht; // height
		this.btm = btm; // the bottom's height above ground-level
		this.an = an; // turn about y
		this.tlt = tl; // turn about x
		this.skw = sk; // turn about z
		this.typ = ty; // type of wall: units the kind, tens the colour
		this.spd = sd; // speed at which wall moves
		this.spn = sn; // speed at which wall spins
		this.rot = r; // speed at which wall rotates
		this.bob = b; // bobbing rate, pause percent in the hundreds
		this.ppox = pox; // position offset x-axis
		this.ppoy = poy; // position offset y-axis
		this.ppoz = poz; // position offset z-axis
		this.pprx = prx; // rotation offset x-axis
		this.ppry = pry; // rotation offset y-axis
		this.pprz = prz; // rotation offset z-axis
		this.ppdi = pdi; // delay before the first move
		this.pptt = ptt; // time to the offset
		this.pptb = ptb; // time back
		this.ppdb = pdb; // delay at the offset
		this.ppde = pde; // delay back home
		}	
	/// <summary>
	/// Emits one CCW call whose argument order must match the field order below. Level and usn are
	/// left out, and the first argument is always 0. For example, xc=1.5, yc=0, zc=-2 begins
	/// "CCW(0,1.5,0,-2,".
	/// </summary>
	public string cCode() { // generate 'C' initialization code for wall
		string s = "CCW(0,";
		// Numbers print in the invariant culture, so the decimal point is always "." whatever the
		// machine's locale, and 2f prints as "2" with no decimal point.
		s += FormattableString.Invariant($"{xc},{yc},{zc},");
		s += FormattableString.Invariant($"{r1},{r2},{sa},{ea},");
		s += FormattableString.Invariant($"{ht},{btm},{an},{tlt},{skw},");
		s += FormattableString.Invariant($"{typ},{spd},{spn},");
		s += FormattableString.Invariant($"{rot},{bob},{ppox},{ppoy},{ppoz},{pprx},{ppry},{pprz},{ppdi},");
		// The last value has no trailing comma. In all, 28 values follow the leading 0.
		s += FormattableString.Invariant($"{pptt},{pptb},{ppdb},{ppde}");	
		s += ");";
		return s;
	}

}
