/*
 * Moves a treasure from local x 640 to x -450 over ten seconds, bobbing it on a sine wave, then
 * destroys it. Clicking it first counts the achievement, opens the treasure popup and pauses the
 * game.
 */
using UnityEngine;
using HDTextLanguage;
using System.Collections;
using System.Collections.Generic;

public class TreasureScript : MonoBehaviour {

	Transform Tr;
	void Awake(){
		Tr = transform;
	}
	// Use this for initialization
	void Start () {
		Tr.localPosition = new Vector3(640f, 512f, 0f);
		StartCoroutine(ShootMissile(gameObject, Tr.localPosition, new Vector3(-450f, Tr.localPosition.y, 0f), 10f));
	}
	
	// Update is called once per frame
	void Update () {

	}

	public IEnumerator ShootMissile(GameObject MoveObject, Vector2 startPosition, Vector2 endPosition, float mTime)
	{
		// realtimeSinceStartup ignores Time.timeScale, so the flight keeps its pace when time is
		// scaled.
		float StartTime = Time.realtimeSinceStartup;
		float percent = (float)Util.instance.GetTimePercent(StartTime, mTime);
		
		// With Start's values this offset is (1090, 0). At percent 0.5, x is 640 - 545 = 95, and
		// the sine term is added to y.
		Vector2 CulValue = new Vector2(startPosition.x - endPosition.x, startPosition.y - endPosition.y);
		
		while (percent < 1.0f)
		{
			percent = (float)Util.instance.GetTimePercent(StartTime, mTime);
			
			if (MoveObject != null)
			{
				double SinValue = Util.instance.GetSin(360, StartTime, 15f, mTime * 0.3f);
								
				MoveObject.transform.localPosition = new Vector2(startPosition.x - CulValue.x * percent, startPosition.y - CulValue.y * percent + (float)SinValue);				
			}
			yield return null;
		}
		
		if (MoveObject != null)
			MoveObject.transform.localPosition = endPosition;		
		
		Destroy(MoveObject);	
	}		

	public void ClickTreasure()
	{
		DataManager.instance.UpAddAchievementCount(DefineEnum.AchievementConditionType.GetTreasureBox);
		HDPopup.PopupManager.instance.CreatePopup(DefineEnum.PopupType.TreasurePopup, DefineEnum.PopupAddType.Overlap);
		
		DataManager.instance.GamePause(true);
		
		// Destroying the object also stops the ShootMissile coroutine running on it.
		Destroy(this.gameObject);		
	}
}
