/*
 * Destroys a in one of three cases, otherwise b, then removes itself.
 */
using UnityEngine;

public class Boot_RandomDestroy : MonoBehaviour {
	public GameObject a,b;
	void Start () {
		int g = Random.Range (0,3);
		if(g == 1)
		{
			Destroy(a);
		}
		else
		{
			Destroy(b);
		}
		Destroy(this.gameObject);
	}
}
