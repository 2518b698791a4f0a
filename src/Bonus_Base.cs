/*
 * One static flag that every instance reads and writes through a property.
 */
using UnityEngine;

public class Bonus_Base{
	static bool startUnnormal;

	public bool StartUnnormal{
		set{startUnnormal = value;}
		get{return startUnnormal;}
	}
}
