/*
 * On the first touch by an object or the player, shows the pressed sprite, starts the parent
 * hinge's motor and plays the effect sound. Later touches are ignored.
 */
using UnityEngine;

public class BotonBisagra : MonoBehaviour
{
	public Sprite botonOn;
	private bool activo = true;

	void OnTriggerEnter2D (Collider2D otro)
	{
		if (activo) {
			
			if (otro.tag == "Objetos" || otro.tag == "Player") {
				activo = false;
				GetComponent<SpriteRenderer> ().sprite = botonOn;
				transform.parent.GetComponent<HingeJoint2D> ().useMotor = true;
				if (PlayerPrefs.GetInt ("SaveFx") == 0) {
					GetComponent<AudioSource> ().Play ();
				}

			}

		}
	}
}
