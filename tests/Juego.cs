using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh scene built by the example, with its own PlayerPrefs file.
/// </summary>
public abstract class Juego : IDisposable
{
    protected Juego()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        UnityEngine.Random.InitState(3);
    }

    public void Dispose()
    {
        File.Delete(PlayerPrefs.FilePath);
    }

    /// <summary>Saves these values as an earlier session would have, then loads the scene.</summary>
    protected static void Cargar(params (string clave, int valor)[] guardado)
    {
        foreach ((string clave, int valor) in guardado)
        {
            PlayerPrefs.SetInt(clave, valor);
        }
        Escena.Cargar();
    }

    protected static string Hacer(params string[] lineas)
    {
        foreach (string linea in lineas)
        {
            Escena.Ejecutar(linea);
        }
        return Escena.Pantalla();
    }

    protected static string Jugar() => Hacer("click PuenteBotones BotonPlay", "wait 1");

    /// <summary>Throws, then gives the throw up by tapping the screen.</summary>
    protected static string Fallar() => Hacer("tap LanzaBolas", "tap ToquePanel", "wait 0.3");

    protected static GameObject Nivel(int nivel) => Engine.Scene.SingleOrDefault(o => o.name.StartsWith("Nivel" + nivel + "_"));
}
