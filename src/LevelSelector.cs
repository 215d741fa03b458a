/*
 * Runs the level picker. It shows a 1-based level number that steps between 1 and the highest
 * unlocked level, stored as MaxLevel. Axis and keyboard input reach the same step and start
 * methods as the UI buttons. ButtonHandler keeps the arrow buttons' active state in step with
 * currentLevel, and that state is the bounds check both step methods rely on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour {

	public List<string> levels;
	public Text levelText;
	public GameObject prevBtn;
	public GameObject nextBtn;

	private int levelCount;
	private int maxLevel;
	private int currentLevel;

	private float scrollCooldown;

	// Use this for initialization
	void Start () {
		levelCount = levels.Count;
		maxLevel = PlayerPrefs.GetInt ("MaxLevel", 1);
		currentLevel = 1;
		levelText.text = currentLevel.ToString ();
		ButtonHandler ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
		ChangeLevel ();
	}

	void ChangeLevel()
	{
		var horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");

		// A 0.3 s cooldown keeps a held stick from skipping several levels in quick succession.
		if (horizontal < -.5f && scrollCooldown < Time.time && prevBtn.activeInHierarchy) {
			scrollCooldown = Time.time + .3f;	
			PrevButton();
		}
		else if (horizontal > .5f && scrollCooldown < Time.time && nextBtn.activeInHierarchy) {
			scrollCooldown = Time.time + .3f;	
			NextButton(); 
		}

		if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)){
			StartButton();
		}
	}

	void ButtonHandler()
	{
		if (currentLevel <= 1) {
			prevBtn.SetActive(false);
		}else {
			prevBtn.SetActive(true);
		}

		if (currentLevel >= maxLevel) {
			nextBtn.SetActive(false);
		}else {
			nextBtn.SetActive(true);
		}
	}

	public void NextButton()
	{
		// An inactive button means currentLevel already sits at that bound, so the step is
		// refused.
		if (!nextBtn.activeInHierarchy) {
			return;
		}

		currentLevel++;
		levelText.text = currentLevel.ToString ();
		ButtonHandler ();
	}

	public void PrevButton()
	{
		if (!prevBtn.activeInHierarchy) {
			return; 
		}

		currentLevel--;
		levelText.text = currentLevel.ToString ();
		ButtonHandler ();
	}

	public void StartButton()
	{
		PlayerPrefs.SetInt ("LevelCount", levelCount);
		// levels is zero-based while currentLevel is one-based, so level 1 loads levels[0].
		// ParkingManager reads these saved values back.
		PlayerPrefs.SetString ("LevelName", levels [currentLevel - 1]);
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		PlayerPrefs.Save ();

		Application.LoadLevel (levels [currentLevel - 1]);
	}
}
