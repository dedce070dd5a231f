/*
 * Keeps an audio object alive across scene loads and exposes it through a static property. Each
 * new instance's Awake overwrites that reference.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour {

	private static MusicPlayer instance = null;  

	void Awake () {  
		instance = this;  
		DontDestroyOnLoad (gameObject);
	}  
	public static MusicPlayer Instance  
	{  
		get { return instance; }  
	} 
	public void Play()
	{
		this.GetComponent<AudioSource>().Play();
	}
	public void Stop()
	{
		this.GetComponent<AudioSource> ().Stop ();
	}

}
