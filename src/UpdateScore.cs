/*
 * Sets up the pack selection screen. Each pack shows "won/total" progress from PlayerPrefs. Pack 2
 * is enabled and highlighted only after pack 1 is fully won. The highlight persists until
 * HideLight sets "level2_light", which happens at the latest when the screen is disabled. GetPack3
 * either starts the purchase or opens the pack window.
 */
using CompleteProject;
using UnityEngine;

public class UpdateScore : MonoBehaviour 
{	
	public GameObject[] score;
	public GameObject[] buttons;
	public GameObject[] icons;
	public GameObject[] lights;
	public GameObject price_pack3;

	void OnEnable()
	{
		// Блокируем 2 набор, пока не откры весь первый
		if(PlayerPrefs.GetInt("win_level", 0) < Map.countOfLevels(1))
		{
			buttons[0].GetComponent<UIButton>().isEnabled = false;
			icons[0].SetActive(false);
			icons[1].SetActive(false);
		}
		else
		{
			buttons[0].GetComponent<UIButton>().isEnabled = true;
			icons[0].SetActive(true);
			icons[1].SetActive(true);
		}
		
		score[0].GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_level", 0) + "/" + Map.countOfLevels(1);
		score[1].GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_level2", 0) + "/" + Map.countOfLevels(2);
		score[2].GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_level3", 0) + "/" + Map.countOfLevels(3);
		
		// Подсвечиваем 2 набор, пока не зайдем в кнопку на нем
		if(PlayerPrefs.GetInt("win_level") >= Map.countOfLevels(1) && PlayerPrefs.GetInt("level2_light",0) == 0)
		{
			lights[0].SetActive(true);
		}
		
		// Отключаем компонент кнопки 3 набора
		buttons[2].GetComponent<UIButton>().enabled = false;
	}	
	
	public void HideLight()
	{
		// Убираем подсветку 2 набора после захода в кнопку на нем
		if(PlayerPrefs.GetInt("win_level") >= Map.countOfLevels(1) && PlayerPrefs.GetInt("level2_light",0) == 0)
		{
			PlayerPrefs.SetInt("level2_light",1);
			lights[0].SetActive(false);
		}
	}
	
	public void GetPack3()
	{
		
		// "pack3_open" set to 0 means the pack is not open yet, so the purchase flow starts.
		// Otherwise window 2 is shown in place of window 3.
		if(PlayerPrefs.GetInt("pack3_open",0) == 0)
		{
			GameObject.Find("GameController").GetComponent<Purchaser>().BuyPack3();
		}
		else
		{
			GameObject.Find("GameController").GetComponent<GameController>().windows[2].SetActive(true);
			GameObject.Find("GameController").GetComponent<GameController>().windows[3].SetActive(false);
		}
		
	}

	void OnDisable()
	{
		// Calling HideLight on disable means the pack 2 highlight shows only until the first time
		// this screen closes after pack 1 is complete.
		HideLight();
	}
}
