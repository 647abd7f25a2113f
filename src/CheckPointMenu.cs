/*
 * Runs the checkpoint selection menu. Animacion opens or closes the panel through the animator's
 * menuCheck flag; when opening, it first refreshes lock icons and star sprites from PlayerPrefs.
 * SelecCheckPoint highlights the chosen button and writes the starting level into VistaJuego, into
 * PlayGame's label and into the SaveNivel pref. Start copies SaveCheckPoint into SaveNivel and
 * sets the static instancia. EsconderBoton shows or hides the panel backdrop after 0.2 s, unless
 * PuenteBotones reports video or options as active. Checkpoints are numbered from 1 and each one
 * covers ten levels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckPointMenu : MonoBehaviour
{
    public Animator menuCheck;
    public Image imgTex;
    public Sprite[] ImgEstrellas;
    public Image[] Estrellas;
    public Transform candados;
    public bool animacionOn;
    /// <summary>
    /// Assigned in Start; if several instances exist, the last one to start wins.
    /// </summary>
    public static CheckPointMenu instancia;

    void Start()
    {
        PlayerPrefs.SetInt("SaveNivel", PlayerPrefs.GetInt("SaveCheckPoint"));
        instancia = this;
    }

    public void Animacion()
    {
        // animacionOn mirrors the animator's menuCheck bool, so each call flips both.
        if(animacionOn)
        {
            animacionOn = false;
            menuCheck.SetBool("menuCheck", false);
        }
        else if(!animacionOn)
        {
            animacionOn = true;
            menuCheck.SetBool("menuCheck", true);
            // Locks and stars are refreshed only on opening, so they show the prefs as they were
            // at that moment.
            ActualizaCandados();
            ActualizaEstrellas();
        }
        // The click sound plays on both open and close, and only when SaveFx is 0.
        if (PlayerPrefs.GetInt("SaveFx") == 0)
        {
            menuCheck.GetComponent<AudioSource>().Play();
        }        
    }

    /// <summary>
    /// A value of 1 shows this object's Image and imgTex and makes the Image clickable, 0 hides
    /// both, and any other value changes nothing.
    /// </summary>
    public void ActivarDesactivar(int valor)
    {
        if(valor == 1)
        {
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().raycastTarget = true;
            imgTex.enabled = true;
        }
        else if(valor == 0)
        {
            GetComponent<Image>().enabled = false;
            GetComponent<Image>().raycastTarget = false;
            imgTex.enabled = false;
        }
    }

    public void EsconderBoton(int valor)
    {
        if(!PuenteBotones.puenteBotonesIns.videoOK && !PuenteBotones.puenteBotonesIns.opciones)
        {
            StartCoroutine(Retardo(valor));
        }        
    }

    IEnumerator Retardo(int valor)
    {
        yield return new WaitForSeconds(0.2f);
        ActivarDesactivar(valor);
    }

    void ActualizaCandados()
    {
        PlayerPrefs.SetInt("SaveNivel", PlayerPrefs.GetInt("SaveCheckPoint"));
        GameObject boton;

        int check = PlayerPrefs.GetInt("SaveNivel");

        // Child 0 is skipped. Lock i clears once level i*10 is reached; for example, check 25
        // unlocks 1 and 2 but not 3. The children must be named by their index, and the scene must
        // hold a matching btn object for each.
        for (int i = 0; i < candados.childCount; i++)
        {
            if(i > 0 && i * 10 <= check)
            {
                candados.Find("" + i).GetComponent<Image>().enabled = false;

                boton = GameObject.Find("btn" + i);
                boton.GetComponent<Image>().raycastTarget = true;
            }
        }
    }

    void ActualizaEstrellas()
    {
        for (int i = 0; i < Estrellas.Length; i++)
        {
            if(i > 0)
            {
                // The stored value picks an ImgEstrellas sprite directly, so that array needs an
                // entry for every value that can be saved; a value of 0 hides the star instead.
                if(PlayerPrefs.GetInt("ValorEstrella" + i) == 0)
                {
                    Estrellas[i].enabled = false;
                }
                else
                {
                    Estrellas[i].enabled = true;
                    Estrellas[i].sprite = ImgEstrellas[PlayerPrefs.GetInt("ValorEstrella" + i)];
                }
            }
        }
    }

    public void SelecCheckPoint(int valor)
    {
        if(!PuenteBotones.puenteBotonesIns.opciones)
        {
            GameObject boton;

            // Resets btn1 through btn9 to white, so only the selection made below stays green.
            for (int j = 0; j < 10; j++)
            {
                if (j > 0)
                {
                    boton = GameObject.Find("btn" + j);
                    boton.GetComponent<Image>().color = Color.white;
                }
            }

            boton = GameObject.Find("btn" + valor);
            boton.GetComponent<Image>().color = Color.green;

            int nivelSelect;

            // Example: for valor 3 without 3 stars, play starts at level 20 with checkPor 3; with
            // 3 stars, it starts at 30 with checkPor 4.
            if(PlayerPrefs.GetInt("ValorEstrella" + valor) != 3)
            {
                nivelSelect = (valor * 10) - 10;
                VistaJuego.vistaJuegoIns.checkPor = valor;
            }
            else
            {
                nivelSelect = valor * 10;
                VistaJuego.vistaJuegoIns.checkPor = valor + 1;
            }            

            VistaJuego.vistaJuegoIns.nivel = nivelSelect;
            VistaJuego.vistaJuegoIns.porcentaje = 10;

            PlayGame.playGameIns.infoLevel.text = ":" + nivelSelect.ToString();

            // Start and ActualizaCandados overwrite this with SaveCheckPoint.
            PlayerPrefs.SetInt("SaveNivel", nivelSelect);
        }
    }
}
