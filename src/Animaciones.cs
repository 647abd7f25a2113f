/*
 * Drives the game-over, settings and video-button animators through boolean parameters and fills
 * in the video panels' life and bomb counts. Other scripts reach the single live instance through
 * the static field. Each On/Off pair sets the same parameters to opposite values. GameOverOff and
 * PlayGameOff differ only in the settings flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class Animaciones : MonoBehaviour
{
	public Animator texGameOver;
	public Animator texGameOverColor;
	public Animator playGameOver;
	public Animator conGameOver;
	public Animator estrella;
	public Animator rodilloVideo1;
	public Animator botonVideo1;
	public Animator ajustes;
	public Animator ajustesMenu;

	public Image btnContinuaColor;
	public Image btnContinuaColor1;

	public Text texVideoVida;
	public Text texVideoBomba;
	public Text texVideoVida1;
	public Text texVideoBomba1;

	public Animator rodilloVideo;
	public Animator botonVideo;

	/// <summary>
	/// Set in Start, so other scripts can only use it once this object has started.
	/// </summary>
	public static Animaciones animacionesIns;

	void Start ()
	{
		animacionesIns = this;

		// Sets the continue and play buttons to their shown state from the first frame, as
		// GameOverOn and PlayGameOn also do.
		conGameOver.SetBool ("continua", true);
		playGameOver.SetBool ("play", true);
	}

	void Update ()
	{
		
	}

	public void GameOverOn ()
	{
		print ("GameOver");
		conGameOver.SetBool ("continua", true);
		playGameOver.SetBool ("play", true);
		texGameOver.SetBool ("gameOver", true);
		texGameOverColor.SetBool ("color", true);
		rodilloVideo.SetBool ("rodillo", true);

		// Resets the video flag on the shared button bridge each time the game-over screen opens.
		PuenteBotones.puenteBotonesIns.sacarVideo = false;
	}

	public void GameOverOff ()
	{
		conGameOver.SetBool ("continua", false);
		playGameOver.SetBool ("play", false);
		texGameOver.SetBool ("gameOver", false);
		texGameOverColor.SetBool ("color", false);
		rodilloVideo.SetBool ("rodillo", false);

		// Keeps the menu rollers up after game over is dismissed, while PlayGameOff lowers them.
		ajustesMenu.SetBool ("rodillosMenu", true);
	}

	public void PlayGameOn ()
	{
		conGameOver.SetBool ("continua", true);
		playGameOver.SetBool ("play", true);
		rodilloVideo.SetBool ("rodillo", true);

		ajustes.SetBool ("ajustes", false);
		ajustesMenu.SetBool ("rodillosMenu", true);
	}

	public void PlayGameOff ()
	{
		conGameOver.SetBool ("continua", false);
		playGameOver.SetBool ("play", false);
		texGameOver.SetBool ("gameOver", false);
		texGameOverColor.SetBool ("color", false);
		rodilloVideo.SetBool ("rodillo", false);

		ajustes.SetBool ("ajustes", true);
		ajustesMenu.SetBool ("rodillosMenu", false);
	}

	public void SacarBotonVideoOn ()
	{
		rodilloVideo.SetBool ("rodillo", true);
		botonVideo.SetBool ("btnVideo", true);

		rodilloVideo1.SetBool ("rodillo", true);
		botonVideo1.SetBool ("btnVideo", true);

		// Shows saved lives against a fixed 20 and, on the next line, bombs against a fixed 10.
		// Both video panels get the same text.
		texVideoVida.text = PlayerPrefs.GetInt ("SaveVidas").ToString () + "/20";
		texVideoBomba.text = PlayerPrefs.GetInt ("SaveBombas").ToString () + "/10";

		texVideoVida1.text = PlayerPrefs.GetInt ("SaveVidas").ToString () + "/20";
		texVideoBomba1.text = PlayerPrefs.GetInt ("SaveBombas").ToString () + "/10";
	
	}

	public void SacarBotonVideoOff ()
	{
		rodilloVideo.SetBool ("rodillo", false);
		botonVideo.SetBool ("btnVideo", false);

		rodilloVideo1.SetBool ("rodillo", false);
		botonVideo1.SetBool ("btnVideo", false);
	}

	public void EstrellaOn ()
	{
		estrella.SetBool ("estrella", true);
	}

	public void EstrellaOff ()
	{
		estrella.SetBool ("estrella", false);
	}

}
