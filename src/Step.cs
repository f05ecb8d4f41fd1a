/*
 * Handles a level button on the map. The button object's name is parsed as the level number, which
 * becomes CellManager.current_level. If that number does not exceed countOfLevels, the view
 * switches from the map to the level window.
 */
using UnityEngine;

public class Step : MonoBehaviour 
{
	// Изображения для различных статусов уровня
	public GameObject closed_img;
	public GameObject done_img;
	public GameObject next_img;
	public GameObject level_label;
	Map m_map;
	
	void Start()
	{
		m_map= GameObject.Find("MapWnd").GetComponent<Map>();
	}
	
	void OnClick()
	{
		// Convert.ToInt32 throws a FormatException if the object's name is not an integer.
		int level = System.Convert.ToInt32(gameObject.name);
		// Устанавливаем номер уровня
		CellManager.current_level = level;
		if(level<= CellManager.countOfLevels)
		{	
			// Меняем текущее окно
			m_map.wndLevel.SetActive(true);
			GameObject.Find("MapWnd").SetActive(false);
				
		}
	}
	
}
