/*
 * Keeps one persistent sound object: the first instance becomes myInstance and survives scene
 * loads, while later ones destroy themselves. Effects and background loops are picked from
 * inspector arrays by index and gated on the sound preference, while mute and unMute set the
 * global listener volume.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour {
	 
	 public AudioClip[] mSFX;
	 public AudioClip[] mBGClips;
	
	 public static SoundManager myInstance;

	 private int mAudioState = 1;
	 
	 void Awake()
	 {
		 // A duplicate arriving with a new scene destroys its own GameObject, so the first
		 // instance and its clips remain.
		 if(myInstance == null)
		 {
			   myInstance = this;
			   DontDestroyOnLoad(gameObject); 
		   
		 }else 
		 {
			   Destroy(gameObject);
		 }
		 
	 }
	 
	 // Use this for initialization
	 void Start () {
	 
	 }
	 
	 // Update is called once per frame
	 void Update () {
	 
	 }
	 
	 
	 public void playSfx(AudioClip clip)
	 {
		  if(PreferenceManager.isSoundEnabled)
		        NGUITools.PlaySound(clip);
	 }
	 
	 /// <summary>
	 /// An index outside mSFX throws before the sound check is reached.
	 /// </summary>
	 public void playSfx(int whichSound)
	 {
		 AudioClip clip = mSFX[whichSound];
		  if(PreferenceManager.isSoundEnabled)
		        NGUITools.PlaySound(clip);
	 }
	 
	 public void playBG(int whichSound)
	 {
		   AudioClip clip = mBGClips[whichSound];
		   Debug.Log("playBG: " + PreferenceManager.isSoundEnabled);
		  
		  if(clip != null)
		  {
			  // Needs an AudioSource on this GameObject; with sound off the loop still starts,
			  // only at volume 0.
			  AudioSource src = gameObject.GetComponent<AudioSource>();
			  
			 if(PreferenceManager.isSoundEnabled)
		        src.volume = 0.1f;
		     else
			   src.volume = 0.0f;
			  
			  src.clip = clip;
			  src.loop = true;
			  src.Play();
		  }
	 }
	 
	 public void stopBGSound()
	 {
		    AudioSource src = gameObject.GetComponent<AudioSource>();
		    src.Stop();
	 }
	 
	 
	   public void mute()
	    {
			AudioListener.volume = 0;
	    }
	    
	    public void unMute()
	    {
			 AudioListener.volume = 1;
	    }
	
		
		
}
