/*
 * Moves the camera vertically toward the ball while the ball is above y = 7 and the launcher
 * reports a touch. Otherwise it eases back to the start position, at 10 units per second either
 * way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CamaraSigue : MonoBehaviour
{
	public Transform pelota;

	private Vector3 posiInicial;
	public bool moveCamara;
	public static CamaraSigue camaraSigueIns;


	void Start ()
	{
		camaraSigueIns = this;
	
		posiInicial = transform.position;
	}

	void Update ()
	{

		if (moveCamara && LanzaBolas.lanzaBolasIns.tocar) {
		
			if (pelota.position.y > 7f) {
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, pelota.position.y, transform.position.z), 10 * Time.deltaTime);
			} else {
				transform.position = Vector3.MoveTowards (transform.position, posiInicial, 10 * Time.deltaTime);
			}
		}
	}

	public void ResetaCamara ()
	{
		transform.position = posiInicial;

	}

	public void BuscaPelota ()
	{
		pelota = GameObject.Find ("Pelota2D").transform;
	}

	public void ResetearPelota ()
	{
		pelota = GameObject.Find ("Pelota2D").transform;
		Destroy (pelota.gameObject);
		StartCoroutine (RetardoActiva ());
	}

	/// <summary>
	/// Destroy takes effect at frame end, so the wait lets Find return the replacement ball rather
	/// than the old one. Following resumes only after a further half second.
	/// </summary>
	IEnumerator RetardoActiva ()
	{
		yield return new WaitForSeconds (0.5f);
		pelota=GameObject.Find("Pelota2D").transform;
		yield return new WaitForSeconds (0.5f);
		moveCamara = true;
	
	}

}
