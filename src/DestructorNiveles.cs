/*
 * When a collider tagged Niveles enters this trigger, it finds that level by name and calls
 * LanzaBolas' DestruirMuerte. After one second it reactivates the floor, advances VistaJuego's
 * level and destroys the level it found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestructorNiveles : MonoBehaviour
{
    public GameObject suelo;
    private GameObject nivel;

    void OnTriggerEnter2D(Collider2D otro)
    {
        if (otro.tag == "Niveles")
        {
            nivel = GameObject.Find(otro.transform.name);
            LanzaBolas.lanzaBolasIns.DestruirMuerte();
            StartCoroutine(RetardoNuevoNivel());
        }
    }

    IEnumerator RetardoNuevoNivel()
    {
        yield return new WaitForSeconds(1.0f);
        suelo.SetActive(true);
        VistaJuego.vistaJuegoIns.SumarNivel();
        Destroy(nivel);
    }
}
