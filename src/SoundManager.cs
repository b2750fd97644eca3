/*
 * Keeps one music player alive across scene loads and holds the static sound_is_on flag that
 * sounds.playaudio and UIController read. ToggleSound applies that flag to the attached
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SoundManager : MonoBehaviour {
    public static SoundManager _instance;
    public static bool sound_is_on;
   
    AudioSource audioscource;
    void Awake()
    {
        // If an instance already exists, this object destroys itself, so only the first one
        // survives reloads.
        if (!_instance)
        {
            _instance = this;
        }
        else
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }
    
	// Use this for initialization
	void Start () {
      
        
    }
	
  
	// Update is called once per frame
	void Update () {

    }
    public void chaneAudioClip(AudioClip ac)
    {
        
        audioscource.Stop();
        audioscource.clip = ac;
        audioscource.Play();
    }
    public void stopsound()
    {
       GetComponent<AudioSource>().Stop();
    }
    public void ToggleSound()
    {
        // audioscource is assigned only here, so chaneAudioClip needs ToggleSound to have run
        // first, as UIController.initsound does in scene 0.
        audioscource = GetComponent<AudioSource>();
        if (sound_is_on)
        {
            audioscource.enabled = true;
            audioscource.Play();
        }
        else
        {
            audioscource.Stop();
            audioscource.enabled = false;
        }
        
    }
    private void OnDestroy()
    {
        print("destroy called");
        Destroy(this.gameObject);
    }
}
