/*
 * Shows the stored hint count on CountPrompt, as empty text for unlimited (-1).
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	public void ShowPrompt()
	{
		int count = PlayerPrefs.GetInt("CountPrompt", 0);
		GameObject.Find("CountPrompt").GetComponent<UILabel>().text = (count == -1) ? string.Empty : count.ToString();
	}
}
