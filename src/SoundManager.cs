/*
 * Static audio helpers load clips from Resources/SOUNDS by SOUND_CLIP name, loading each only when
 * first needed. They cache the clips in one Hashtable keyed by the enum's int value on the
 * SoundManager found through SharedInstance. Each call uses the AudioSource of the given transform
 * and adds one if it is absent. Every play path returns while soundON is false. playSound,
 * playSoundOneShot and PlaySoundAfter also return while GameManager's isSoundPause is set.
 * Stopping runs a coroutine that unloads the clip and clears its cache slot, so the next play
 * loads it again.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	/* Game Sound */
	private static SoundManager _instance = null;
	public static SoundManager SharedInstance {

		get {
			
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;	
				
			}
			return _instance;
		}
		set {
			_instance = value;
		}
	}

	/* Sound On/Off */
	public bool soundON = false;
	public bool musicON = false;
	
	/* Clip hashtable */
	public Hashtable SoundClip = new Hashtable();
	
	void Awake() {

		// Stored 0 means on, and GetInt returns 0 for a missing key, so a fresh install starts
		// with sound and music on; a stored 1 means off.
		soundON = PlayerPrefs.GetInt("soundON") == 0 ? true : false;
		musicON = PlayerPrefs.GetInt("musicON") == 0 ? true : false;
	
	}
	
	public void setSoundMode (bool soundMode) {
		soundON = soundMode;
		// Writes the inverted encoding Awake reads and drives the global listener volume, 1 or 0.
		// None of the play methods in this class read musicON.
		PlayerPrefs.SetInt("soundON", soundON ? 0 : 1);
		setVolume(soundON ? 1 : 0);
	}
	
	public void setMusicMode (bool musicMode) {
		musicON = musicMode;
		PlayerPrefs.SetInt("musicON", musicON ? 0 : 1);
	}
	
	public static AudioClip getClip (SOUND_CLIP clipIndex) {
		// The Hashtable indexer returns null for an absent key, so the first request loads the
		// clip. A failed load leaves null and is retried on the next call.
		if (SharedInstance.SoundClip[(int)clipIndex] == null) {
			SharedInstance.SoundClip[(int)clipIndex] = Resources.Load("SOUNDS/"+ clipIndex) as AudioClip;
		}
		return SharedInstance.SoundClip[(int)clipIndex] as AudioClip;
	}

	public static void playReplaceSound(SOUND_CLIP previousClip, SOUND_CLIP currentClip, float volume) {
		// stopSound's zero-second unload resumes only after this call has started the new clip.
		// The source is then playing, so only previousClip's cache slot is cleared.
		stopSound(previousClip, GameManager.SharedInstance.BGSoundTransform);
		playMusicSound(currentClip, GameManager.SharedInstance.BGSoundTransform, volume, true);
	}
	
	public static void playSound (SOUND_CLIP clipIndex, Transform soundObject, float volume, bool loop = false ) {
		
		if( soundObject == null || !SharedInstance.soundON || GameManager.SharedInstance.isSoundPause) {
			return;
		}
		
		AudioSource audio;
		// Adds a source on first use so later calls reuse it; loop is set on every call, whatever
		// it was before.
		if (soundObject.audio == null) {
			soundObject.gameObject.AddComponent<AudioSource>();
			audio = soundObject.audio;
			audio.loop = loop;
		} else {
			audio = soundObject.audio;
			audio.loop = loop;
		}
		audio.enabled = true;
		
		if( SharedInstance.SoundClip[(int)clipIndex] == null ) {
			SharedInstance.SoundClip[(int)clipIndex] = Resources.Load("SOUNDS/"+ clipIndex) as AudioClip;
		}
		
		// Returns silently when the clip could not be loaded from Resources.
		if( audio == null ||  audio.enabled == false || !SharedInstance.soundON || SharedInstance.SoundClip[(int)clipIndex] == null) {
			return;
		}

		// A one-shot request stops the source so its clip restarts. A looping request leaves a
		// playing source alone, so calling it every frame keeps one loop going without restarts.
		if(!audio.loop) {
			audio.Stop();
		}
		if(!audio.isPlaying) {
			audio.clip = SharedInstance.SoundClip[(int)clipIndex] as AudioClip;
			// Enum value 0 bypasses the listener volume, so setVolume(0) and pause muting do not
			// affect its level; other clips on the same source follow it again.
			audio.ignoreListenerVolume = (int)clipIndex == 0;
			audio.volume = volume; 
			audio.Play();
		}
		
	}

	public static void playMusicSound (SOUND_CLIP clipIndex, Transform soundObject, float volume, bool loop = false ) {

			// Differs from playSound only in skipping the isSoundPause check, so music can start
			// while effects are paused.
			if( soundObject == null || !SharedInstance.soundON ) {
			return;
		}

		AudioSource audio;
		if (soundObject.audio == null) {
			soundObject.gameObject.AddComponent<AudioSource>();
			audio = soundObject.audio;
			audio.loop = loop;
		} else {
			audio = soundObject.audio;
			audio.loop = loop;
		}
		audio.enabled = true;

		if( SharedInstance.SoundClip[(int)clipIndex] == null ) {
			SharedInstance.SoundClip[(int)clipIndex] = Resources.Load("SOUNDS/"+ clipIndex) as AudioClip;
		}
		if( audio == null ||  audio.enabled == false || !SharedInstance.soundON || SharedInstance.SoundClip[(int)clipIndex] == null) {
			return;
		}
		
		if(!audio.loop) {
			audio.Stop();
		}
		if(!audio.isPlaying) {
			audio.clip = SharedInstance.SoundClip[(int)clipIndex] as AudioClip;
			audio.ignoreListenerVolume = (int)clipIndex == 0;
			audio.volume = volume; 
			audio.Play();
		}

	}


	/// <summary>
	/// soundObject must be non-null. PlayOneShot layers the clip over whatever the source is
	/// playing and leaves its clip, loop and volume unchanged.
	/// </summary>
	public static void playSoundOneShot (SOUND_CLIP clipIndex, Transform soundObject) {
		
		if( !SharedInstance.soundON || GameManager.SharedInstance.isSoundPause) {
			return;
		}
		
		if(soundObject.audio == null) {
			soundObject.gameObject.AddComponent<AudioSource>();
		}
		if( SharedInstance.SoundClip[(int)clipIndex] == null ) {
			SharedInstance.SoundClip[(int)clipIndex] = Resources.Load("SOUNDS/"+ clipIndex) as AudioClip;
		}
		if( !SharedInstance.soundON || SharedInstance.SoundClip[(int)clipIndex] == null)
		{	
			return;
		}
		soundObject.audio.PlayOneShot(SharedInstance.SoundClip[(int)clipIndex] as AudioClip);
	}
	
	public void setAudioSourceVolume (Transform audioSrc, float Volume, float sec) {
		StartCoroutine(setAudioSourceVolume_(audioSrc, Volume, sec));
	}
	
	/// <summary>
	/// The volume drops to 0 at once and becomes Volume after sec seconds; both steps need an
	/// AudioSource on audioSrc.
	/// </summary>
	IEnumerator setAudioSourceVolume_ (Transform audioSrc, float Volume, float sec) {
		if(audioSrc != null){
			audioSrc.audio.volume = 0;
		}
		yield return new WaitForSeconds(sec);
		if(audioSrc != null){
			audioSrc.audio.volume = Volume;
		}
	}
	
	/// <summary>
	/// The gates are checked now and, through playSound or playSoundOneShot, again when the delay
	/// ends.
	/// </summary>
	public static void PlaySoundAfter (SOUND_CLIP clipIndex, Transform soundObject, float sec, float volume, bool oneTimePlay, bool loop = false) {
		
		if( !SharedInstance.soundON || GameManager.SharedInstance.isSoundPause) {
			return;
		}
		
		if(soundObject.audio == null) {
			soundObject.gameObject.AddComponent<AudioSource>();
		}
		
		SharedInstance.startSound(clipIndex, soundObject, sec, oneTimePlay, loop, volume);
	}
	
	public void startSound (SOUND_CLIP clipIndex, Transform soundObject, float sec, bool oneTimePlay,  bool loop, float volume)
	{
		// The arguments are passed in volume-then-bools order, which matches only the IEnumerator
		// overload, so the coroutine is started rather than this method recursing.
		StartCoroutine(startSound(clipIndex, soundObject, sec, volume, oneTimePlay, loop));
	}
	
	IEnumerator startSound (SOUND_CLIP clipIndex, Transform audioSrc, float sec, float volume, bool oneTimePlay, bool loop = false) {
		
		yield return new WaitForSeconds (sec);
		
		if(oneTimePlay) {
			playSoundOneShot (clipIndex, audioSrc);
		} else {
			playSound (clipIndex, audioSrc, volume, loop);
		}
	}

	public static void stopSound(SOUND_CLIP clipIndex, Transform soundObject)
	{	
		// Needs a non-null transform; without a source there is nothing to stop or unload.
		if (soundObject.audio == null) {
			return;		
		}

		soundObject.audio.Stop();
		SharedInstance.Remove(clipIndex,0,soundObject.audio );
	}
	
	public static void stopSoundAfter(SOUND_CLIP clipIndex, Transform soundObject, float sec)
	{		
		if (soundObject.audio == null) {
			return;
		}

		// Does not stop the source. After sec seconds it unloads only if the source has already
		// finished.
		SharedInstance.Remove(clipIndex,sec,soundObject.audio );
	}
	
	private void Remove(SOUND_CLIP clipIndex, float sec, AudioSource audioSrc)
	{
		StartCoroutine(RemoveSoundFile(clipIndex, sec, audioSrc));
	}
	
	IEnumerator RemoveSoundFile(SOUND_CLIP clipIndex,float sec,AudioSource audioSrc)
	{
		yield return new WaitForSeconds(sec);
		// The unloaded asset is whatever clip the source now holds, which may differ from
		// clipIndex.
		if(audioSrc != null && !audioSrc.isPlaying){
			audioSrc.Stop ();
			Resources.UnloadAsset(audioSrc.clip);
			audioSrc.clip = null;
		}
		
		// The cache slot is cleared even when the source was still playing, so the next play loads
		// the clip again.
		SoundClip[(int)clipIndex] = null;
	}
	
	public static void setVolume (float Volume) {
		// This global level scales every source except those with ignoreListenerVolume set.
		AudioListener.volume = Volume;
	}

	public static void setVolume (Transform audioSrc, float Volume) {
		if(audioSrc != null)
			audioSrc.audio.volume = Volume;
	}
	
	public void PauseSound () {
		// Pausing sets both pause and zero volume; ResumeSound restores the volume that the sound
		// mode sets.
		AudioListener.pause = true;
		setVolume(0);
	}
	
	public void ResumeSound () {
		AudioListener.pause = false;
		// Restores 1 or 0 from soundON rather than any level set earlier through setVolume.
		setVolume(soundON ? 1 : 0);	
	}

}
