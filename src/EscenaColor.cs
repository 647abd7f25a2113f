/*
 * Colors the scene from one palette. Start sets instancia and applies the starting indices:
 * background 0, floor 4, barrel 5 and bars 6. CambioColor picks a random middle background sprite
 * and advances every index by one. The materials are shared assets, so each change reaches every
 * renderer that uses them. barril1 always takes the floor color.
 */
using UnityEngine;

public class EscenaColor : MonoBehaviour
{
    public SpriteRenderer fondo;
    /// <summary>
    /// Must hold at least ten colors, because the indices reach 9.
    /// </summary>
    public Color[] fondoColor;

    public SpriteRenderer fondoM;
    public Sprite[] fondoMedio;

    public Material suelo;
    public Material barras;
    public Material barril;
    public Material barril1;

    private int colorFondo;

    private int colorSuelo = 4;
    private int colorBarril = 5;
    private int colorBarra = 6;

    public static EscenaColor instancia;

    void Start()
    {
        instancia = this;
        ActualizaColor();
    }

    public void ActualizaColor()
    {
        fondo.color = fondoColor[colorFondo];
        suelo.color = fondoColor[colorSuelo];
        barril.color = fondoColor[colorBarril];
        barril1.color = fondoColor[colorSuelo];
        barras.color = fondoColor[colorBarra];
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public void FondoMedio()
    {
        // The integer Random.Range excludes its maximum, giving 0 to 7, so fondoMedio needs eight
        // sprites.
        int rand = Random.Range(0, 8);
        fondoM.sprite = fondoMedio[rand];
    }

    public void CambioColor()
    {
        FondoMedio();

        // Background loops over indices 0 to 3; floor, barrel and bar loop within 4 to 9,
        // each restarting at 4, so they keep their offsets.
        colorSuelo += 1;
        colorBarril += 1;
        colorBarra += 1;
        colorFondo += 1;

        if(colorFondo > 3)
        {
            colorFondo = 0;
        }
        fondo.color = fondoColor[colorFondo];

        // Example: after three calls the floor, barrel and bars are at 7, 8 and 9; a fourth call
        // gives 8, 9 and then 4 for the bars.
        if (colorSuelo > 9)
        {
            colorSuelo = 4;
        }
        suelo.color = fondoColor[colorSuelo];
        barril1.color = fondoColor[colorSuelo];

        if (colorBarril > 9)
        {
            colorBarril = 4;
        }
        barril.color = fondoColor[colorBarril];

        if (colorBarra > 9)
        {
            colorBarra = 4;
        }
        barras.color = fondoColor[colorBarra];


    }
}
