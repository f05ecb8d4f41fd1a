using UnityEngine;

public class CellManager : MonoBehaviour
{
	public static int current_level;

	// The level count of the pack being played.
	public static int countOfLevels
	{
		get
		{
			return Map.countOfLevels(PlayerPrefs.GetInt("pack_number", 1));
		}
	}
}
