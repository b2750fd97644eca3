using UnityEngine;

public class sounds : MonoBehaviour {
    public AudioClip[] audioclips;
    AudioSource adsc;
	// Use this for initialization
	void Start () {
        adsc = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// id must index audioclips. Nothing plays while the global sound flag is off.
    /// </summary>
    public void playaudio(int id)
    { print("play audio");
        if (SoundManager.sound_is_on)
        {
            adsc.PlayOneShot(audioclips[id]);
        }
    }
}
