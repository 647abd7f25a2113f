/*
 * Runs a star shop panel. AnimacionOn toggles menuOnOff, drives the EstrellaOn animator flag and
 * swaps the menu image for text showing the star total and the current prices. CompraVida and
 * CompraBomba buy an item when VistaJuego's estrellasTotal covers its price: they save the new
 * total, raise that price by 200, increment the saved life or bomb count and notify VistaJuego.
 * Otherwise they only play the error clip. Prices persist in PlayerPrefs and are seeded at 200.
 */
using UnityEngine;
using UnityEngine.UI;

public class EstrellaMenu : MonoBehaviour
{
    /// <summary>
    /// 0 means closed and 1 means open; it starts at 0, so the first AnimacionOn call opens the
    /// panel.
    /// </summary>
    private int menuOnOff;
    private Animator animacion;
    public Image menu;

    public Text texMenu;

    public Text texVida;
    public Text texBomba;
    public Text vidas;
    public Text bombas;

    public AudioClip error;
    public AudioClip ok;

    private int bombaPrecio;
    private int vidaPrecio;

    void Start()
    {
        animacion = GetComponent<Animator>();
        texMenu.enabled = false;

        vidaPrecio = PlayerPrefs.GetInt("SaveCompraVida");
        bombaPrecio = PlayerPrefs.GetInt("SaveCompraBomba");

        // A stored 0 means no price has been saved yet. Only the life key is checked, but both
        // prices are reset to 200.
        if (PlayerPrefs.GetInt("SaveCompraVida") == 0)
        {
            bombaPrecio = 200;
            vidaPrecio = 200;
            PlayerPrefs.SetInt("SaveCompraVida", vidaPrecio);
            PlayerPrefs.SetInt("SaveCompraBomba", bombaPrecio);
        }

        vidas.text = "" + PlayerPrefs.GetInt("SaveVidas") + "/20";
        bombas.text = "" + PlayerPrefs.GetInt("SaveBombas") + "/10";
    }

    public void AnimacionOn()
    {      
        // The opening branch shows the star total and prices and hides the menu image; the closing
        // branch reverses that.
        if (menuOnOff == 1)
        {
            menuOnOff = 0;
            animacion.SetBool("EstrellaOn", false);
            menu.enabled = true;
            texMenu.enabled = false;
        }
        else if(menuOnOff == 0)
        {
            menuOnOff = 1;
            animacion.SetBool("EstrellaOn", true);
            menu.enabled = false;
            texMenu.text = VistaJuego.vistaJuegoIns.estrellasTotal.ToString();
            texMenu.enabled = true;

            // These labels read the prefs, which the purchase methods update whenever a price
            // changes.
            texVida.text = PlayerPrefs.GetInt("SaveCompraVida").ToString();
            texBomba.text = PlayerPrefs.GetInt("SaveCompraBomba").ToString();
        }

        // The sound plays on both open and close, and only when SaveFx is 0.
        if (PlayerPrefs.GetInt("SaveFx") == 0)
        {
            texMenu.GetComponent<AudioSource>().Play();
        }
    }

    public void AnimacionOnActiva()
    {
        if(menuOnOff == 1)
        {
            AnimacionOn();
        }
    }

    public void CompraVida()
    {
        // An equal amount is enough: with 200 stars and a price of 200, the purchase goes through
        // and leaves 0.
        if(vidaPrecio <= VistaJuego.vistaJuegoIns.estrellasTotal)
        {
            VistaJuego.vistaJuegoIns.estrellasTotal -= vidaPrecio;
            texMenu.text = VistaJuego.vistaJuegoIns.estrellasTotal.ToString();
            PlayerPrefs.SetInt("SaveEstrellaTotal", VistaJuego.vistaJuegoIns.estrellasTotal);
            // The price climbs with each purchase (200, 400, 600 and so on) and is saved so the
            // increase survives a restart.
            vidaPrecio += 200;
            PlayerPrefs.SetInt("SaveCompraVida", vidaPrecio);
            texVida.text = vidaPrecio.ToString();

            int val = PlayerPrefs.GetInt("SaveVidas") + 1;
            PlayerPrefs.SetInt("SaveVidas", val);
            vidas.text = "" + PlayerPrefs.GetInt("SaveVidas") + "/20";

            // The pref count is incremented before VistaJuego is notified.
            VistaJuego.vistaJuegoIns.VidaMas();

            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                texVida.GetComponent<AudioSource>().clip = ok;
                texVida.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                texVida.GetComponent<AudioSource>().clip = error;
                texVida.GetComponent<AudioSource>().Play();
            }
        }
        print("Vida");
    }

    public void CompraBomba()
    {
        // Works like CompraVida, but uses the bomb price and the SaveBombas counter.
        if (bombaPrecio <= VistaJuego.vistaJuegoIns.estrellasTotal)
        {
            VistaJuego.vistaJuegoIns.estrellasTotal -= bombaPrecio;
            PlayerPrefs.SetInt("SaveEstrellaTotal", VistaJuego.vistaJuegoIns.estrellasTotal);
            texMenu.text = VistaJuego.vistaJuegoIns.estrellasTotal.ToString();
            bombaPrecio += 200;
            texBomba.text = bombaPrecio.ToString();
            PlayerPrefs.SetInt("SaveCompraBomba", bombaPrecio);

            int val = PlayerPrefs.GetInt("SaveBombas") + 1;
            PlayerPrefs.SetInt("SaveBombas", val);
            bombas.text = "" + PlayerPrefs.GetInt("SaveBombas") + "/10";

            VistaJuego.vistaJuegoIns.BombaMas();

            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                texBomba.GetComponent<AudioSource>().clip = ok;
                texBomba.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("SaveFx") == 0)
            {
                texBomba.GetComponent<AudioSource>().clip = error;
                texBomba.GetComponent<AudioSource>().Play();
            }
        }
        print("Bomba");
    }

    /// <summary>
    /// Like AnimacionOnActiva, this only ever closes the panel; when it is already closed, nothing
    /// happens.
    /// </summary>
    public void BieneDeAjustesMenu()
    {
        if (menuOnOff == 1)
        {
            AnimacionOn();
        }
    }
}
