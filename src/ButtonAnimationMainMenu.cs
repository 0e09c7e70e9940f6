/*
 * Hides every menu button on start, then after two seconds of game time shows the play, more,
 * rate-us, share and exit buttons. ResetShow swaps the reset button for the Twitter, YouTube and
 * Facebook buttons. Start also caches the object's AudioSource at full volume and keeps its
 * starting clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using UnityEngine.Events;
public class ButtonAnimationMainMenu : MonoBehaviour {

    public Canvas exitscreen;

    public AudioClip sound_touch;
	private AudioSource audio;
	private AudioClip defaultClip;

	public GameObject Playbutton;
    public GameObject RateUsButton;
	public GameObject Exitbutton;
	public GameObject Resetbutton;
	public GameObject Twitterbutton;
	public GameObject Morebutton;

    public GameObject YoutubeButton;
    public GameObject FacebookButton;
    public GameObject ShareButton;

    public GameObject ExitCanvas;
    // Use this for initialization
    void Start ()
    {
        Playbutton.gameObject.SetActive(false);
        Resetbutton.gameObject.SetActive(false);
       Exitbutton.gameObject.SetActive(false);
        RateUsButton.gameObject.SetActive(false);
        Resetbutton.gameObject.SetActive(false);
         Twitterbutton.gameObject.SetActive(false);
        Morebutton.gameObject.SetActive(false);
        YoutubeButton.gameObject.SetActive(false);
        FacebookButton.gameObject.SetActive(false);
        ShareButton.gameObject.SetActive(false);
        // The time scale is reset before PlayShow is scheduled because Invoke counts scaled time,
        // and it would never fire if an earlier scene had left the game paused at zero.
        Time.timeScale = 1.0f;

        Invoke("PlayShow", 2.0f);
		// This object must carry an AudioSource; without one, the volume line below throws.
		audio = GetComponent<AudioSource> ();
		audio.volume = 1.0f;
		defaultClip = audio.clip;
		Resetbutton.gameObject.SetActive(false);
    }
	void PlayShow()
	{
        Playbutton.gameObject.SetActive(true);
        Morebutton.gameObject.SetActive(true);
        RateUsButton.gameObject.SetActive(true);
        ShareButton.gameObject.SetActive(true);
        Exitbutton.gameObject.SetActive(true);
	}
    void ResetShow()
    {
        Resetbutton.gameObject.SetActive(false);
        Twitterbutton.gameObject.SetActive(true);
        YoutubeButton.gameObject.SetActive(true);
        FacebookButton.gameObject.SetActive(true);
        

    }

    // Update is called once per frame
    void Update () {
		
	}

}
