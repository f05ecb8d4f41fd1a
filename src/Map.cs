using UnityEngine;

public class Map : MonoBehaviour
{
	public GameObject wndLevel;

	// Each of the three packs holds 25 levels.
	public static int countOfLevels(int pack)
	{
		return 25;
	}
}
