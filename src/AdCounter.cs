/*
 * Holds one static integer counter that every AdCounter instance shares through its property.
 */
using UnityEngine;

public class AdCounter {

	static int counter = 0;
	
	public int Counter{
		set{counter = value;}
		get{return counter;}
	}

}
