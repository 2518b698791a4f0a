/*
 * Two static counters that every instance shares and reaches through properties.
 */
using UnityEngine;

public class DiamondBase{
	static int diamondCounter;
	static int maxDiamond;

	public int DiamondCounter{
		set{diamondCounter = value;}
		get{return diamondCounter;}
	}
	public int MaxDiamond{
		set{maxDiamond = value;}
		get{return maxDiamond;}
	}
}
