/*
 * Gathers the game's sound sources on one object that is kept across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class AudioManager : MonoBehaviour {

	public AudioSource music;
	public AudioSource button_1;
	public AudioSource button_2;
	public AudioSource sweetie;
	public AudioSource hit;
	public AudioSource wind;
	public AudioSource death;

	public void Awake() {
		DontDestroyOnLoad(this);
	}

}
