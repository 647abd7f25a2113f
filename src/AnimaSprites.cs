/*
 * Gives each sprite a random animation speed of 0.1 to 0.2 and picks its image from the current
 * level.
 */
using UnityEngine;

public class AnimaSprites : MonoBehaviour
{

	public Sprite[] img;
	// Use this for initialization
	void Start ()
	{
		GetComponent<Animator> ().speed = Random.Range (0.1f, 0.2f);
		Retardo ();
	}

	void Retardo ()
	{
		int x = VistaJuego.vistaJuegoIns.nivel;

		if (x > 12) {
			x = Random.Range (0, 12);
		}
		GetComponent<SpriteRenderer> ().sprite = img [x];
	}
}
