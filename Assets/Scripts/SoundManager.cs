/*
 * Keeps one audio object alive across scenes: Start publishes it through the static Instance,
 * marks it DontDestroyOnLoad and then loads MainMenu. Music plays on audio_source and
 * secondAudioSource, button clicks on audio_source, and effects on sfxAudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
	[HideInInspector]
	public AudioSource audio_source;
	public AudioClip first_gameplay_sound;
	public AudioClip second_gameplay_sound;
	public AudioClip button_sound_clip;
    public AudioClip deathsound;
	public AudioClip deathsoundfemale;
	public AudioClip hitting;
	public AudioClip maleScreaming;
    public AudioClip femaleScreaming;
    public AudioSource secondAudioSource;
    public AudioSource sfxAudioSource;

	void Awake ()
	{
		audio_source = GetComponent <AudioSource> ();
	}
	// Use this for initialization
	void Start () 
	{ Instance=this;
	    DontDestroyOnLoad(gameObject);
        SceneManager.LoadScene("MainMenu");
    }
    public static SoundManager Instance{get; set;}
	
   public void StartGamePlaySound()
	{Instance.audio_source.clip = first_gameplay_sound;
		  Instance. audio_source.Play ();
	}
	
	public void StartSecondGamePlaySound()
	{Instance.secondAudioSource.clip = second_gameplay_sound;
		  Instance.secondAudioSource. Play ();
	}
	
    public void StopGamePlaySound()
	{Instance.audio_source.Stop();}

    public void StopSecondGamePlaySound()
	{Instance.secondAudioSource.Stop();}

    public void ButtonSound()
	   {
		 // PlayOneShot layers the click over any clip the source is already playing.
		 audio_source.PlayOneShot(button_sound_clip);
	   }
	   public void deathvoice()
	   {
		sfxAudioSource.PlayOneShot(deathsound);
	   }
	  public void deathvoiceFemale()
	   {
		sfxAudioSource.PlayOneShot(deathsoundfemale);
	   }
	   public void hitingsound()
	   {
		sfxAudioSource.PlayOneShot(hitting);
	   }
	   
	public void maleScreamingvoice()
    { Instance.sfxAudioSource.clip = maleScreaming;
		  Instance.sfxAudioSource. Play ();
    }
    public void femaleScreamingvoice()
    { Instance.sfxAudioSource.clip = femaleScreaming;
		  Instance.sfxAudioSource. Play ();
    }
}
