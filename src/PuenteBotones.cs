/*
 * Routes menu button presses to singleton controllers (VistaJuego, Niveles, GameManager,
 * CheckPointMenu, Animaciones) and drives the Animators for the background, settings sub-menu and
 * video panel. Four flags carry the state between presses: opciones (menu opened from play),
 * videoOK (ad requested), sacarVideo (video panel out) and ajusteMenu (sub-menu open). Every path
 * that starts play sets fondo to 2 and runs RetardoViewGame, which starts the game one second
 * later. Other scripts reach this object through puenteBotonesIns, which is only set once Start
 * has run.
 */
using System.Collections;
using UnityEngine;

public class PuenteBotones : MonoBehaviour
{
    public Animator fondoPlay;
    public Animator botonVideo;
    public Animator rodilloVideo;
    public Animator botonVideoMenu;
    public Animator botonAjusteMenu;
    public BoxCollider2D fondoCollider;
    public Canvas canvasPlay;
    /// <summary>
    /// Set by BotonAjustes when the menu is opened during play, and cleared when play resumes or
    /// the level is exited.
    /// </summary>
    public bool opciones;
    /// <summary>
    /// Set by BotonVideoBusca and cleared by every resume path and by RetardoViewGame, so it lasts
    /// for one continue.
    /// </summary>
    public bool videoOK;
    /// <summary>
    /// One-shot flag: SacarBomba clears it, and nothing in this class sets it back to true.
    /// </summary>
    public bool bomba = true;
    public bool sacarVideo;
    private bool ajusteMenu;

    public static PuenteBotones puenteBotonesIns;

    void Start()
    {
        puenteBotonesIns = this;
    }

    public void BotonContinuarDeMenu()
    {
        if (!videoOK)
        {
            SacarBotonVideo();
        }
    }

    /// <summary>
    /// The second opciones block can only run when videoOK was false, because both videoOK branches
    /// leave opciones false. In that case SacarBotonVideo did nothing (it ignores opciones), so
    /// play restarts directly. Example: opciones=true, videoOK=false leads to InicioJuego and the
    /// delayed start.
    /// </summary>
    public void BotonContinuar()
    {
        if (!videoOK)
        {
            SacarBotonVideo();
        }
        else
        {
            if (!opciones)
            {
                print("BotonContinuar1");
                Niveles.nivelesIns.SelecNivelDeBotonPlay();
                StartCoroutine(RetardoViewGame());
                VistaJuego.vistaJuegoIns.ContinuarInicio();
                fondoPlay.SetInteger("fondo", 2);
                videoOK = false;
            }
            else
            {
                print("BotonContinuar2");
                VistaJuego.vistaJuegoIns.InicioJuego();
                Niveles.nivelesIns.SelecNivelDeBotonPlay();
                StartCoroutine(RetardoViewGame());
                opciones = false;
                fondoPlay.SetInteger("fondo", 2);
                videoOK = false;
            }
            // The toggle here is undone at the end of this method. Only its side effects remain:
            // the sound and the EsconderBoton calls.
            BotonAjustesMenu();
        }

        if (opciones)
        {
            if (!videoOK)
            {
                print("BotonContinuar3");
                if (CheckPointMenu.instancia.animacionOn)
                {
                    CheckPointMenu.instancia.Animacion();
                }
                VistaJuego.vistaJuegoIns.InicioJuego();
                StartCoroutine(RetardoViewGame());
                opciones = false;
                fondoPlay.SetInteger("fondo", 2);
            }
            
        }
        // Runs on every path, so the settings sub-menu always ends closed.
        botonAjusteMenu.SetBool("ajusteOn", false);
        Animaciones.animacionesIns.ajustes.SetBool("ajustes", true);
        ajusteMenu = false;
    }

    public void BotonPlay()
    {
        PlayGame.playGameIns.checkPoint = false;
        if (opciones == false)
        {
            VistaJuego.vistaJuegoIns.InicioJuego();
            StartCoroutine(RetardoViewGame());
            fondoPlay.SetInteger("fondo", 2);
        }
        else
        {
            // Unlike the other branch, this one skips InicioJuego when coming from settings.
            StartCoroutine(RetardoViewGame());
            opciones = false;
            fondoPlay.SetInteger("fondo", 2);
        }

        if (sacarVideo)
        {
            SacarBotonVideo();
        }

        if (CheckPointMenu.instancia.animacionOn)
        {
            CheckPointMenu.instancia.Animacion();
        }
        
        botonAjusteMenu.SetBool("ajusteOn", false);
        ajusteMenu = false;
    }

    /// <summary>
    /// Each call starts its own coroutine. After 1 s it restores the continue buttons to red
    /// (BotonVideoBusca turns them pink), starts the game, sets fondo to 0 and disables the
    /// background collider.
    /// </summary>
    IEnumerator RetardoViewGame()
    {
        yield return new WaitForSeconds(1f);
        Animaciones.animacionesIns.btnContinuaColor.color = Color.red;
        Animaciones.animacionesIns.btnContinuaColor1.color = Color.red;
        GameManager.gameManagerInstancia.StartGame();
        fondoPlay.SetInteger("fondo", 0);
        fondoCollider.enabled = false;
        videoOK = false;
    }

    public void BotonAjustes()
    {
        // The press is ignored while LanzaBolas.tocar or PlayerGana.estrellaOn is true.
        if (LanzaBolas.lanzaBolasIns.tocar == false && PlayerGana.playerGanaIns.estrellaOn == false)
        {
            fondoCollider.enabled = true;
            opciones = true;
            fondoPlay.SetInteger("fondo", 1);
            canvasPlay.enabled = true;
            GameManager.gameManagerInstancia.MenuPrincipal();
            PlayGame.playGameIns.BieneDeAjustes();
            Animaciones.animacionesIns.PlayGameOn();
            CheckPointMenu.instancia.ActivarDesactivar(1);
            botonAjusteMenu.SetBool("ajusteOn", false);
            ajusteMenu = false;
        }
    }
    
    public void BotonAjustesMenu()
    {
        if (ajusteMenu)
        {
            ajusteMenu = false;
            botonAjusteMenu.SetBool("ajusteOn", ajusteMenu);
            CheckPointMenu.instancia.EsconderBoton(1);
        }

        else if (!ajusteMenu)
        {
            ajusteMenu = true;
            botonAjusteMenu.SetBool("ajusteOn", ajusteMenu);
            CheckPointMenu.instancia.EsconderBoton(0);
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so the click sound plays by default.
        if (PlayerPrefs.GetInt("SaveFx") == 0)
        {
            botonAjusteMenu.GetComponent<AudioSource>().Play();
        }

        // Closing an open video panel here shows the checkpoint button again. It is hidden right
        // after unless the checkpoint animation is on.
        if (sacarVideo)
        {
            SacarBotonVideo();

            if (!CheckPointMenu.instancia.animacionOn)
            {
                CheckPointMenu.instancia.EsconderBoton(0);
            }

        }

        if (CheckPointMenu.instancia.animacionOn)
        {
            CheckPointMenu.instancia.Animacion();
        }
    }

    public void BotonMenu()
    {
        fondoPlay.SetInteger("fondo", 1);
        fondoCollider.enabled = true;
        PlayGame.playGameIns.BieneDeMenu();
        
    }
    /// <summary>
    /// videoOK is set before the interstitial is requested, so the next BotonContinuar resumes the
    /// level whatever the ad does.
    /// </summary>
    public void BotonVideoBusca()
    {
        videoOK = true;
        GoogleMobileAdsDemoScript.instancia.ShowInterstitial();
        Animaciones.animacionesIns.btnContinuaColor.color = new Color(1f, 0f, 0.483f, 1f);
        Animaciones.animacionesIns.btnContinuaColor1.color = new Color(1f, 0f, 0.483f, 1f);
        Animaciones.animacionesIns.SacarBotonVideoOff();
    }
    public void BotonVideoOk()
    {
    }

    /// <summary>
    /// Toggles the video panel only when neither videoOK nor opciones is set. Otherwise the call
    /// does nothing. The checkpoint button is shown while the panel is hidden, and hidden while the
    /// panel is shown.
    /// </summary>
    public void SacarBotonVideo()
    {
        if (!videoOK && !opciones)
        {
            if (sacarVideo)
            {
                sacarVideo = false;
                Animaciones.animacionesIns.SacarBotonVideoOff();
                CheckPointMenu.instancia.EsconderBoton(1);
            }
            else if (!sacarVideo)
            {
                sacarVideo = true;
                Animaciones.animacionesIns.SacarBotonVideoOn();
                CheckPointMenu.instancia.EsconderBoton(0);

                if (CheckPointMenu.instancia.animacionOn)
                {
                    CheckPointMenu.instancia.Animacion();
                }
            }
        }
    }

    public void SacarBomba()
    {
        // All three must hold: the game is in the playGame state, VistaJuego has at least one
        // bomb, and the one-shot flag is still set.
        if (GameManager.gameManagerInstancia.currentGameState == GameManager.GameState.playGame && VistaJuego.vistaJuegoIns.bomba > 0 && bomba == true)
        {
            bomba = false;
            print("Bomba");
            VistaJuego.vistaJuegoIns.BombaMenos();
        }
    }

    /// <summary>
    /// Closes whichever panels are open so the star menu opens alone.
    /// </summary>
    public void BieneDeBotonEstrellaMenu()
    {
        if (sacarVideo)
        {
            SacarBotonVideo();
        }
        if (ajusteMenu)
        {
            BotonAjustesMenu();
        }

        if (CheckPointMenu.instancia.animacionOn)
        {
            CheckPointMenu.instancia.Animacion();
        }
    }

    public void CheckPointMenuBoton()
    {
        if (sacarVideo)
        {
            SacarBotonVideo();
        }
        if (ajusteMenu)
        {
            BotonAjustesMenu();
        }
    }

    public void ExitLevel()
    {
        // Only acts when the menu came from settings. It reloads the level and checkPor from their
        // saved checkpoint values, then forces a game over by setting vida to 0.
        if (puenteBotonesIns.opciones)
        {
            opciones = false;
            PlayerPrefs.SetInt("SaveNivel", PlayerPrefs.GetInt("SaveCheckPoint"));
            VistaJuego.vistaJuegoIns.checkPor = PlayerPrefs.GetInt("SavecheckPor");
            VistaJuego.vistaJuegoIns.vida = 0;
            GameManager.gameManagerInstancia.GameOvers();

            if (CheckPointMenu.instancia.animacionOn)
            {
                CheckPointMenu.instancia.Animacion();
            }
        }
    }
}
