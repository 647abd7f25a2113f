/*
 * Drives the game through three states (menu, play, game over) by switching which of three
 * canvases is visible and calling other singleton components to match. Awake publishes the
 * instance, and Start looks up the canvases by object name and opens on the menu. StartGame,
 * GameOvers and MenuPrincipal all route through ChangeGameState, which sets visibility, triggers
 * animations and audio, and records the new state.
 */
using UnityEngine;
/// <summary>
/// clase para el Game Manager estado de game
/// </summary>
public class GameManager : MonoBehaviour
{
    public Canvas menuInicio;    
    public Canvas canvasVistaJuego;  
    public Canvas canvasGameOver;   
    public static  GameManager gameManagerInstancia;
    public  enum GameState     
    {
        menu,
        playGame,
        gameOver,
    }
    public GameState currentGameState;   

    public int coinsCount = 5;
    private void Awake()
    {
        // Set in Awake, which Unity runs before any Start, so other scripts can reach this
        // instance from their own Start.
        gameManagerInstancia = this;       
    }
    void Start()
    {
        // Each name must match an object in the scene, because the result is used without a null
        // check.
        GameObject MENU = GameObject.Find("CanvasPlayGame");
        GameObject VISTA_JUEGO = GameObject.Find("CanvasViewGame");
        GameObject GAME_OVER = GameObject.Find("CanvasGameOver");
        canvasVistaJuego = VISTA_JUEGO.GetComponent<Canvas>();       
        menuInicio = MENU.GetComponent<Canvas>();    
        canvasGameOver = GAME_OVER.GetComponent<Canvas>();
       
        // Opening on the menu canvas matches currentGameState, whose default is menu as the first
        // enum member.
        canvasGameOver.enabled = false;      
        canvasVistaJuego.enabled = false;       
        menuInicio.enabled = true;       
        
    }
    public void StartGame()
    {
        ChangeGameState(GameState.playGame);
    }
    public void GameOvers()
    {
        ChangeGameState(GameState.gameOver);
    }
    public void MenuPrincipal()
    {
        ChangeGameState(GameState.menu);
    }
    /// <summary>
    /// Each branch enables exactly one canvas. currentGameState is set last, so if a call into
    /// another component throws, the old state is kept.
    /// </summary>
    private void ChangeGameState(GameState newGameState)
    {
        if (newGameState == GameState.menu)
        {

            canvasGameOver.enabled = false;
            canvasVistaJuego.enabled = false;
            menuInicio.enabled = true;
            PlayGame.playGameIns.RegresaFinJuego();
            Animaciones.animacionesIns.GameOverOff();
            AudioAndFx.audioAndFxIns.AudioInicio();
            
        }
        else if (newGameState == GameState.playGame)
        {            
            canvasVistaJuego.enabled = true;
            menuInicio.enabled = false;
            canvasGameOver.enabled = false;
            Animaciones.animacionesIns.GameOverOff();
            AudioAndFx.audioAndFxIns.AudioJuego();
        }
        else if (newGameState == GameState.gameOver)
        {
                     
            // Game over requests an interstitial ad, resets porcentaje to 10 and enables the
            // background collider that GameOver later disables after its fade.
            GoogleMobileAdsDemoScript.instancia.RequestInterstitial();
            VistaJuego.vistaJuegoIns.porcentaje = 10;           
            canvasGameOver.enabled = true;            
            canvasVistaJuego.enabled = false;
            GameOver.gameOverIns.fondoCollider.enabled = true;
            GameOver.gameOverIns.ActualizaTexto();
            Animaciones.animacionesIns.GameOverOn();
            menuInicio.enabled = false;
            // PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays by default until
            // SaveFx is stored as non-zero.
            if (PlayerPrefs.GetInt("SaveFx")==0)
            {
                GetComponent<AudioSource>().Play();
            }
            AudioAndFx.audioAndFxIns.AudioFinJuego();
        }
        currentGameState = newGameState;       
    }
    public void CuentaMonedas()
    {
    }
}
