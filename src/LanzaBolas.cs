using UnityEngine;

/// <summary>
/// The launcher keeps a kinematic ball, "Pelota2D", until a tap throws it.
/// </summary>
public class LanzaBolas : MonoBehaviour
{
    public GameObject pelota;
    public Vector2 velocidad;
    // A ball is in play.
    public bool tocar;
    // A throw may start; cleared once the level is won.
    public bool tocarOnOff;
    public static LanzaBolas lanzaBolasIns;
    private GameObject pelotaLanza;

    void Start()
    {
        lanzaBolasIns = this;
        NuevaPelota();
    }

    private void OnMouseDown()
    {
        if (GameManager.gameManagerInstancia.currentGameState == GameManager.GameState.playGame && tocarOnOff && !tocar)
        {
            tocar = true;
            Rigidbody2D cuerpo = pelotaLanza.GetComponent<Rigidbody2D>();
            cuerpo.isKinematic = false;
            cuerpo.velocity = velocidad;
            ToquePanel.toquePanelIns.TocarOn();
            CamaraSigue.camaraSigueIns.BuscaPelota();
            CamaraSigue.camaraSigueIns.moveCamara = true;
            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    /// <summary>
    /// The player gives up the throw: a life and 4 of the level's stars are lost.
    /// </summary>
    public void ResetPosicion()
    {
        VistaJuego.vistaJuegoIns.VidaMenos();
        VistaJuego.vistaJuegoIns.RestaEstrellas();
        // The camera removes the ball in play before the new one, of the same name, exists.
        CamaraSigue.camaraSigueIns.ResetearPelota();
        NuevaPelota();
        tocar = false;
    }

    public void DestruirMuerte()
    {
        Destroy(pelotaLanza);
        NuevaPelota();
        tocar = false;
    }

    void NuevaPelota()
    {
        pelotaLanza = Instantiate(pelota, transform.position, transform.rotation);
        pelotaLanza.name = "Pelota2D";
        pelotaLanza.GetComponent<Rigidbody2D>().isKinematic = true;
    }
}
