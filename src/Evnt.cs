/*
 * Pairs an event number with its time, offering a readable text form and a reset of both to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Evnt
{
	public int eventNo;

	public float eventTime;

	public Evnt(int evn, float evt)
	{
		eventNo = evn;
		eventTime = evt;
	}

	public virtual string eCode()
	{
		return "Event # " + eventNo + " Event time " + eventTime;
	}

	public virtual void Clear()
	{
		eventNo = 0;
		eventTime = 0;
	}

	public virtual void Main()
	{
	}
}
