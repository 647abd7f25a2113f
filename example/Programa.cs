using System;

/// <summary>
/// Loads the scene, then reads lines until the end of input, printing the screen after
/// loading and after each line.
/// </summary>
public static class Programa
{
    public static void Main()
    {
        Escena.Cargar();
        Console.Write(Escena.Pantalla());
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + linea);
            Escena.Ejecutar(linea);
            Console.Write(Escena.Pantalla());
        }
    }
}
