/*
 * Fills the game-over screen's text and plays its exit animations. GameManager calls
 * ActualizaTexto when the game ends. Both animation methods raise the background animator's bool,
 * then a coroutine clears it after one second and disables the collider. The menu route also calls
 * GameManager.MenuPrincipal once that delay has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// en este script estaran los "Animator" para la animaciones de salida
/// y los texto mostrar en la pantalla de la salida del juego
/// </summary>
public class GameOver : MonoBehaviour {
   
    public Animator fondo;
    public Animator fondoPlayGame;
    public Canvas playGame;
    public BoxCollider2D fondoCollider;
    public Text texLevel;
    public Text texEstrella;
    public Text infoLevel;
    public static GameOver gameOverIns;
	// Use this for initialization
	void Start () {
        // Set in Start rather than Awake, so the instance is only available after this component's
        // own Start has run.
        gameOverIns = this;
    }
    public void ActualizaTexto()
    {
        texLevel.text = VistaJuego.vistaJuegoIns.nivel.ToString();
        texEstrella.text = PlayerPrefs.GetInt("SaveEstrellaTotal").ToString();
        // Shows the level from VistaJuego together with the star total and level stored in
        // PlayerPrefs, each 0 if never saved.
        infoLevel.text = ":"+ PlayerPrefs.GetInt("SaveNivel").ToString();
    }
    public void AnimarFondo()
    {  
        // Nothing animates unless videoOK is set on PuenteBotones.
        if (PuenteBotones.puenteBotonesIns.videoOK)
        {
            fondo.SetBool("fondo", true);
            StartCoroutine(RetardoAnimarFondo());
        }        
       
    }
    IEnumerator RetardoAnimarFondo()
    {
        // The one-second wait lets the animation play before the bool is cleared and the collider
        // stops blocking input.
        yield return new WaitForSeconds(1);
        fondo.SetBool("fondo", false);
        fondoCollider.enabled = false;
    }
    public void AnimarFondoMenu()
    {
        playGame.enabled = true;
        fondo.SetBool("fondo", true);
        fondoPlayGame.SetInteger("fondo", 1);       
        StartCoroutine(RetardoAnimarFondoMenu());
        if (PuenteBotones.puenteBotonesIns.sacarVideo)
        {
            PuenteBotones.puenteBotonesIns.SacarBotonVideo();
        }
        CheckPointMenu.instancia.ActivarDesactivar(1);
        PuenteBotones.puenteBotonesIns.opciones = false;
        PlayGame.playGameIns.BieneDeMenu();
    }
    IEnumerator RetardoAnimarFondoMenu()
    {
      yield return new WaitForSeconds(1);
        fondo.SetBool("fondo", false);       
        fondoCollider.enabled = false;
        // Switching to the menu only after the delay keeps the game-over canvas visible while the
        // fade runs.
        GameManager.gameManagerInstancia.MenuPrincipal();
    }
}
