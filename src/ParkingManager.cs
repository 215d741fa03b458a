/*
 * Ends a parking level. Once the scene's ParkingPlace reports parked, it calls GameOver on the
 * PlayerContoller and shows a completion message. It unlocks the next level when the finished one
 * was the highest unlocked and not the last, then returns to the level selector after five
 * seconds. CarCrashed takes the same path with a crash message, and isGameOver lets only the first
 * ending run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingManager : MonoBehaviour {

	public Text levelMsg;

	private ParkingPlace parkingPlace;
	private bool isGameOver;
	private int currentLevel = 1;

	// Use this for initialization
	void Start () {
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		parkingPlace = FindObjectOfType<ParkingPlace> ();
		if (levelMsg == null) {
			levelMsg = GameObject.Find("LevelMsg").GetComponent<Text>();
		}
		levelMsg.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
		if (parkingPlace.IsParked) {
			LevelCompleted ();
		}
	}

	void LevelCompleted()
	{
		if (isGameOver) {
			return;
		}
		isGameOver = true;
		FindObjectOfType<PlayerContoller> ().GameOver ();
		levelMsg.text = "Level Completed!";

		int levelCount = PlayerPrefs.GetInt ("LevelCount", 1);
		int maxLevel = PlayerPrefs.GetInt ("MaxLevel", 1);
		// For example, with 5 levels, finishing level 3 while MaxLevel is 3 raises it to 4.
		// Replaying level 2 leaves it unchanged.
		if (currentLevel < levelCount && maxLevel == currentLevel) {
			maxLevel++;	
		}

		PlayerPrefs.SetInt ("MaxLevel", maxLevel);
		PlayerPrefs.Save ();

		StartCoroutine (LoadMenu ());
	}

	void CarCrashed() {
		if (isGameOver) {
			return;
		}
		isGameOver = true;
		FindObjectOfType<PlayerContoller> ().GameOver ();
		levelMsg.text = "Car crashed!";
		StartCoroutine (LoadMenu ());
	}

	IEnumerator LoadMenu(){
		yield return new WaitForSeconds (5);
		Application.LoadLevel ("LevelSelector");
	}
}
