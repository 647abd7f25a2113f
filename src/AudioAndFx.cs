/*
 * Keeps sound settings and music playback in PlayerPrefs flags, where 0 means on (green icon) and
 * 1 means off (red icon). An unset key reads as 0, so everything starts enabled. Start shows the
 * saved state on the icons and applies it to the music source and the global listener volume. The
 * menu, in-game and end-of-game methods each step their own index through a slice of musicaClip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioAndFx : MonoBehaviour
{
	public AudioSource musica;

	public Image imgFx;
	public Image imgMusica;
	public Image imgVolumen;

	public AudioClip[] musicaClip;
	/// <summary>
	/// Menu clip index. It is raised before use, so the first menu track is index 1, then 2 to 8,
	/// and then it wraps to 0.
	/// </summary>
	private int selecAudio=0;
	/// <summary>
	/// In-game clip index starting at 8: the first call plays 9, it runs up to 14 and then wraps to
	/// 0.
	/// </summary>
	private int selecAudio1=8;
	/// <summary>
	/// End-of-game clip index: plays 16 to 19, then wraps to 15.
	/// </summary>
	private int selecAudio2=15;
	public static AudioAndFx audioAndFxIns;

	// Use this for initialization
	void Start ()
	{	
		audioAndFxIns = this;

		if (PlayerPrefs.GetInt ("SaveFx") == 0) {
			imgFx.color = Color.green;
		} else {
			imgFx.color = Color.red;
		}

		if (PlayerPrefs.GetInt ("SaveMusica") == 0) {
			imgMusica.color = Color.green;
			musica.volume = 0.1f;
			AudioInicio ();
		} else {
			imgMusica.color = Color.red;
			musica.volume = 0f;
		}

		if (PlayerPrefs.GetInt ("SaveAudio") == 0) {
			imgVolumen.color = Color.green;
			AudioListener.volume = 1f;
		} else {
			imgVolumen.color = Color.red;
			AudioListener.volume = 0f;
		}
	}

	public void AudioFx (string nombre)
	{

		if (PlayerPrefs.GetInt ("SaveFx") == 0) {
			// Finds the button by object name each call and plays that object's own AudioSource.
			GameObject botonGo = GameObject.Find (nombre);
			botonGo.GetComponent<AudioSource> ().Play ();
		}
	}

	public void AudioFxOnOff ()
	{
		if (PlayerPrefs.GetInt ("SaveFx") == 1) {
			PlayerPrefs.SetInt ("SaveFx", 0);
			imgFx.color = Color.green;
		} else if (PlayerPrefs.GetInt ("SaveFx") == 0) {
			PlayerPrefs.SetInt ("SaveFx", 1);
			imgFx.color = Color.red;
		}
	}

	public void AudioOnOff ()
	{
		if (PlayerPrefs.GetInt ("SaveAudio") == 1) {
			PlayerPrefs.SetInt ("SaveAudio", 0);
			AudioListener.volume = 1f;
			imgVolumen.color = Color.green;
		} else if (PlayerPrefs.GetInt ("SaveAudio") == 0) {
			PlayerPrefs.SetInt ("SaveAudio", 1);
			AudioListener.volume = 0f;
			imgVolumen.color = Color.red;
		
		}
	}

	public void AudioMusicaOnOff ()
	{
		if (PlayerPrefs.GetInt ("SaveMusica") == 1) {
			PlayerPrefs.SetInt ("SaveMusica", 0);
			imgMusica.color = Color.green;
			musica.volume = 0.1f;
		} else if (PlayerPrefs.GetInt ("SaveMusica") == 0) {
			PlayerPrefs.SetInt ("SaveMusica", 1);
			imgMusica.color = Color.red;
			musica.volume = 0f;
		}
	}

	public void AudioInicio ()
	{
		if (PlayerPrefs.GetInt ("SaveMusica") == 0) {
			selecAudio++;
			if (selecAudio > 8) {
				selecAudio = 0;
			}
			musica.clip = musicaClip [selecAudio];
			musica.Play ();
		}
	}

	public void AudioJuego ()
	{
		if (PlayerPrefs.GetInt ("SaveMusica") == 0) {
			selecAudio1++;
			if (selecAudio1 > 14) {
				selecAudio1 = 0;
			}
			musica.clip = musicaClip [selecAudio1];
			musica.Play ();
		}
	}

	public void AudioFinJuego ()
	{
		if (PlayerPrefs.GetInt ("SaveMusica") == 0) {
			selecAudio2++;
			if (selecAudio2 > 19) {
				selecAudio2 = 15;
			}

			musica.clip = musicaClip [selecAudio2];
			// The clip is assigned now, but playback starts 1.5 seconds later through the
			// coroutine.
			StartCoroutine (PlayAudioFinJuego ());
			
		}
	}

	IEnumerator PlayAudioFinJuego ()
	{
		yield return new WaitForSeconds (1.5f);
		musica.Play ();

	}

	public void AudioCerrarApp ()
	{
		// The integer Random.Range excludes 19, so this picks clip 15 to 18. It plays whatever the
		// music setting is.
		selecAudio2 = Random.Range (15, 19);	
		if (selecAudio2 > 19) {
			selecAudio2 = 15;
		}

		musica.clip = musicaClip [selecAudio2];
		musica.Play ();
	}
}
