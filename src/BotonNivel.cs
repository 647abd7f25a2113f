/*
 * A one-shot switch: the first touch by an object or the player shows the pressed sprite, starts
 * the bar's movement animation and plays the effect sound.
 */
using UnityEngine;

public class BotonNivel : MonoBehaviour
{
	public Animator barra;
	public Sprite botonOn;
	private bool activo=true;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D (Collider2D otro)
	{
		if (activo) {
			
			if (otro.tag == "Objetos" || otro.tag == "Player") {
				activo = false;
				GetComponent<SpriteRenderer> ().sprite = botonOn;
				barra.SetBool ("barraMueve", true);
				if (PlayerPrefs.GetInt ("SaveFx") == 0) {
					GetComponent<AudioSource> ().Play ();
				}
			}

		}
	
	}





}
