using UnityEngine;

public class SoundHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 1, so sound is on. Any other stored value mutes.
        int sound = PlayerPrefs.GetInt("Sound", 1);

        if (sound == 1)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
