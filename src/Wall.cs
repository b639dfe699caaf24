using System;
using UnityEngine;

/// <summary>
/// A straight wall of a custom level, stored like WallCurved.
/// </summary>
[System.Serializable]
public struct Wall {
	public int level;
	public int usn; // unique sequence number
	public float xc;
	public float yc;
	public float zc;
	public float ln; // length
	public float ht; // height
	public float th; // thickness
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

	public Wall (int lv, int usn, float x, float y, float z, float ln, float ht, float th, int an, int tl, int sk, int ty,
	float sd, float sn, float r, float b, float pox, float poy, float poz, int prx, int pry, int prz,
	float pdi, float ptt, float ptb, float pdb, float pde) {
		level = lv;
		this.usn = usn;
		this.xc = x;
		this.yc = y;
		this.zc = z;
		this.ln = ln;
		this.ht = ht;
		this.th = th;
		this.an = an;
		this.tlt = tl;
		this.skw = sk;
		this.typ = ty;
		this.spd = sd;
		this.spn = sn;
		this.rot = r;
		this.bob = b;
		this.ppox = pox;
		this.ppoy = poy;
		this.ppoz = poz;
		this.pprx = prx;
		this.ppry = pry;
		this.pprz = prz;
		this.ppdi = pdi;
		this.pptt = ptt;
		this.pptb = ptb;
		this.ppdb = pdb;
		this.ppde = pde;
	}

	/// <summary>
	/// Emits one CW call in the order of FloorScript.CW, with 0 for the usn, as cCode does for CCW.
	/// </summary>
	public string wCode() {
		string s = "CW(0,";
		s += FormattableString.Invariant($"{xc},{yc},{zc},");
		s += FormattableString.Invariant($"{ln},{ht},{th},");
		s += FormattableString.Invariant($"{an},{tlt},{skw},");
		s += FormattableString.Invariant($"{typ},{spd},{spn},");
		s += FormattableString.Invariant($"{rot},{bob},{ppox},{ppoy},{ppoz},{pprx},{ppry},{pprz},{ppdi},");
		s += FormattableString.Invariant($"{pptt},{pptb},{ppdb},{ppde}");
		s += ");";
		return s;
	}
}
