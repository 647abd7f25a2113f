using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start menu: shows the level that play or continue will start from.
/// </summary>
public class PlayGame : MonoBehaviour
{
    public Text infoLevel;
    // Set by the continue path, cleared by Play.
    public bool checkPoint;
    public static PlayGame playGameIns;

    void Start()
    {
        playGameIns = this;
        // CheckPointMenu.Start sets SaveNivel back to SaveCheckPoint in this same first frame.
        infoLevel.text = ":" + PlayerPrefs.GetInt("SaveCheckPoint").ToString();
    }

    public void RegresaFinJuego()
    {
        infoLevel.text = ":" + PlayerPrefs.GetInt("SaveNivel").ToString();
    }

    /// <summary>
    /// The menu opened from a level in play shows that level, not the saved one.
    /// </summary>
    public void BieneDeAjustes()
    {
        infoLevel.text = ":" + VistaJuego.vistaJuegoIns.nivel.ToString();
    }

    public void BieneDeMenu()
    {
        RegresaFinJuego();
    }
}
