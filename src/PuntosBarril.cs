/*
 * Shows VistaJuego's current toqueEstrellas count on two text meshes, starts the score animation
 * and picks a random face sprite. The texts stay hidden from Start until 0.3 seconds after
 * Animacion is called, when the arm animation also starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuntosBarril : MonoBehaviour {

    public Animator joi;
    public Animator joiBrazo;
    public TextMesh texPuntos;
    public TextMesh texPuntosSo;
    public Sprite[] caras;
    public static PuntosBarril puntosBarrilIns;

	// Use this for initialization
	void Start () {
        puntosBarrilIns = this;
        texPuntos.GetComponent<MeshRenderer>().enabled = false;
        texPuntosSo.GetComponent<MeshRenderer>().enabled = false;
    }

    public void Animacion() {
        joi.SetBool("SubePuntos",true);
        texPuntos.text = VistaJuego.vistaJuegoIns.toqueEstrellas.ToString();
        texPuntosSo.text = VistaJuego.vistaJuegoIns.toqueEstrellas.ToString();
        StartCoroutine(Retardo());
        // The integer Random.Range excludes its upper bound, so x is 0 to 14 and caras needs at
        // least 15 sprites.
        int x = Random.Range(0, 15);
        GetComponent<SpriteRenderer>().sprite = caras[x];
    }

    IEnumerator Retardo() {
        yield return new WaitForSeconds(0.3f);
        texPuntos.GetComponent<MeshRenderer>().enabled = true;
        texPuntosSo.GetComponent<MeshRenderer>().enabled = true;
        joiBrazo.SetBool("BrazoOn",true);
    }
}
