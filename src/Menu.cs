/*
 * Main menu. Play loads the Loading scene, and Mute toggles the saved Sound value between 1 and 0,
 * swapping the button sprite to match. Start sets the sprite from the saved value, which defaults
 * to on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	public Sprite soundOn;
	public Sprite soundOff;
	public Image soundBtn;

	// Use this for initialization
	void Start () {
		int sound = PlayerPrefs.GetInt ("Sound", 1);
		if (sound == 0) {
			soundBtn.sprite = soundOff;
		} else {
			soundBtn.sprite = soundOn;
		}
	}
	
	// Update is called once per frame
	void Update () {}
	
	public void Play ()
	{
		Application.LoadLevel ("Loading");
	}

	public void Mute()
	{
		int sound = PlayerPrefs.GetInt ("Sound", 1);
		if (sound == 1) {
			sound = 0;
			soundBtn.sprite = soundOff;
		} else {
			sound = 1;
			soundBtn.sprite = soundOn;
		}

		PlayerPrefs.SetInt ("Sound", sound);
		PlayerPrefs.Save ();
	}
}
