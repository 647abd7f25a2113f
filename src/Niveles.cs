using UnityEngine;

/// <summary>
/// Builds the level for VistaJuego's nivel from its prefab; past the last one the finale starts.
/// </summary>
public class Niveles : MonoBehaviour
{
    public GameObject[] niveles;
    public Congratulation congratulation;
    public static Niveles nivelesIns;
    private GameObject nivelActual;
    private int construidos;

    void Start()
    {
        nivelesIns = this;
    }

    public void SelecNivelDeBotonPlay()
    {
        ReiniciaNivel();
    }

    public void ReiniciaNivel()
    {
        if (nivelActual != null)
        {
            Destroy(nivelActual);
        }
        int nivel = VistaJuego.vistaJuegoIns.nivel;
        if (nivel >= niveles.Length)
        {
            congratulation.ParticulasInicio();
            return;
        }
        nivelActual = Instantiate(niveles[nivel], niveles[nivel].transform.position, niveles[nivel].transform.rotation);
        // DestructorNiveles finds the level by name, so each one built gets its own.
        construidos++;
        nivelActual.name = "Nivel" + nivel + "_" + construidos;
        VistaJuego.vistaJuegoIns.ResetEstrella();
        PuenteBotones.puenteBotonesIns.bomba = true;
        LanzaBolas.lanzaBolasIns.tocarOnOff = true;
    }
}
