/*
 * Keeps this object active only when GameController's winter flag is set. The check happens once,
 * at Start.
 */
using UnityEngine;

public class Winter : MonoBehaviour 
{
	void Start ()
	{
		GameController gc = GameObject.Find("GameController").GetComponent<GameController>();
		if(gc.winter)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
