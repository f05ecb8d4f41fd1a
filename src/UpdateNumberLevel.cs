/*
 * Each time the object is enabled, it waits 0.2 seconds and then rebuilds the label as the
 * localized "Level" text followed by ": " and CellManager.current_level.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UpdateNumberLevel : MonoBehaviour 
{	

	void OnEnable()
	{
		NumberLevel();
	}
	
	public void NumberLevel()
	{
		StartCoroutine(UpdateLabel(0.2f));
	}
	
	IEnumerator UpdateLabel(float delay) 
	{
		yield return new WaitForSeconds(delay);
		GetComponent<UILabel>().text =" ";
		GetComponent<UILocalize>().key ="Level";
		GetComponent<UILocalize>().OnLocalize();		
		GetComponent<UILabel>().text += ": "+CellManager.current_level.ToString();
	}
	
}
