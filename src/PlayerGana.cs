using System.Collections;
using UnityEngine;

/// <summary>
/// On the barrel: a "Player" falling in wins the level once; the stars left fly to the counter,
/// then the floor opens.
/// </summary>
public class PlayerGana : MonoBehaviour
{
    public GameObject estrella;
    public bool estrellaOn;
    public static PlayerGana playerGanaIns;

    void Start()
    {
        playerGanaIns = this;
    }

    private void OnTriggerEnter2D(Collider2D otro)
    {
        if (otro.tag == "Player" && LanzaBolas.lanzaBolasIns.tocarOnOff)
        {
            LanzaBolas.lanzaBolasIns.tocarOnOff = false;
            ToquePanel.toquePanelIns.TocarOff();
            estrellaOn = true;
            PuntosBarril.puntosBarrilIns.Animacion();
            Animaciones.animacionesIns.EstrellaOn();
            StartCoroutine(RetardoEstrellas());
        }
    }

    /// <summary>
    /// SumaEstrellas clears estrellaOn and calls AbreSuelo once the budget is spent.
    /// </summary>
    IEnumerator RetardoEstrellas()
    {
        while (estrellaOn)
        {
            yield return new WaitForSeconds(0.1f);
            Instantiate(estrella, transform.position, transform.rotation);
            VistaJuego.vistaJuegoIns.SumaEstrellas();
        }
    }

    public void AbreSuelo()
    {
        GameObject.Find("Suelo").SetActive(false);
        Animaciones.animacionesIns.EstrellaOff();
    }
}
