using UnityEngine;
using System.Collections;

/// <summary>
/// Music and sound effects. _SoundFXLoop holds the battle sounds: skills, deaths and energy.
/// Turning music or sounds off mutes them at once.
/// </summary>
public class Sound : MonoBehaviour {
	public static Sound Instance;

	public AudioSource _Music;
	public AudioSource _Sfx;
	public AudioClip[] _SoundBG;
	public AudioClip[] _SoundFX;
	public AudioClip[] _SoundFXLoop;

	bool _soundMusic = true;
	bool _soundSfx = true;

	void Awake() {
		Instance = this;
	}

	public bool SoundMusic {
		get { return _soundMusic; }
		set {
			_soundMusic = value;
			_Music.mute = !value;
		}
	}

	public bool SoundSfx {
		get { return _soundSfx; }
		set {
			_soundSfx = value;
			_Sfx.mute = !value;
		}
	}

	public void PlaySoundBG(int index) {
		_Music.clip = _SoundBG [index];
		_Music.loop = true;
		_Music.Play ();
	}

	public void PlaySoundFX(int index) {
		_Sfx.PlayOneShot (_SoundFX [index]);
	}

	public void PlaySoundFXLoop(int index) {
		_Sfx.PlayOneShot (_SoundFXLoop [index]);
	}

	public void PlaySoundFXDelayTime(int index, float time) {
		StartCoroutine (PlayDelay (index, time));
	}

	IEnumerator PlayDelay(int index, float time) {
		yield return new WaitForSeconds (time);
		PlaySoundFX (index);
	}
}
