/*
 * Checks single rules of play through the Juego helpers: each test loads a scene with chosen
 * saves, drives it with click, tap and wait lines, and asserts on the screen text, PlayerPrefs or
 * the scripts' static instances. Some tests set VistaJuego fields directly to reach a level or
 * checkpoint without playing up to it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the game's play rests on.
/// </summary>
public class Reglas : Juego
{
    [Fact]
    public void MedallaPorVidasPerdidasYSoloSeGuardaUnaMejor()
    {
        Cargar();
        Jugar();
        // porcentaje 2, 5 and 8 save medals 1, 2 and 3; 3 after 5 would be a worse medal, so the
        // stored 2 stays.
        foreach ((int porcentaje, int guardada) in new[] { (2, 1), (5, 2), (3, 2), (8, 3) })
        {
            // Resetting nivel and checkPor on each pass makes every SumarNivel the step onto level
            // 10's checkpoint, read back as ValorEstrella1.
            VistaJuego.vistaJuegoIns.nivel = 9;
            VistaJuego.vistaJuegoIns.checkPor = 1;
            VistaJuego.vistaJuegoIns.porcentaje = porcentaje;
            VistaJuego.vistaJuegoIns.SumarNivel();
            Assert.Equal(guardada, PlayerPrefs.GetInt("ValorEstrella1"));
        }
    }

    [Fact]
    public void AjustesNoSeAbrenConUnaPelotaEnJuegoNiContandoEstrellas()
    {
        Cargar(("SaveBombas", 1));
        Jugar();
        Assert.DoesNotContain("[CanvasPlayGame]", Hacer("tap LanzaBolas", "click PuenteBotones BotonAjustes"));
        // Giving up the throw and sending the bomb leads to the win and star count of
        // BombaVuelaSobreElBarril, the second state in which Ajustes stays shut.
        Hacer("tap ToquePanel", "wait 0.3", "click PuenteBotones SacarBomba", "wait 3");
        Assert.False(LanzaBolas.lanzaBolasIns.tocar);
        Assert.DoesNotContain("[CanvasPlayGame]", Hacer("click PuenteBotones BotonAjustes"));
        Assert.Equal(GameManager.GameState.playGame, GameManager.gameManagerInstancia.currentGameState);
    }

    [Fact]
    public void UnaBombaPorNivel()
    {
        Cargar(("SaveBombas", 3));
        Jugar();
        Assert.Contains("texBomba: 2", Hacer("click PuenteBotones SacarBomba", "click PuenteBotones SacarBomba"));
        // Eight seconds lets the first bomb win level 0 (three to the barrel, five of counting),
        // so level 1 allows one more bomb.
        Assert.Contains("texBomba: 1", Hacer("wait 8", "click PuenteBotones SacarBomba"));
    }

    [Fact]
    public void GanadoElNivelNoSeLanzaOtraPelota()
    {
        Cargar(("SaveBombas", 1));
        Jugar();
        Hacer("click PuenteBotones SacarBomba", "wait 3", "tap LanzaBolas");
        Assert.False(LanzaBolas.lanzaBolasIns.tocar);
        Assert.Contains("texNivel: 1", Hacer("wait 5"));
        Assert.Equal(52, PlayerPrefs.GetInt("SaveEstrellaTotal"));
    }

    [Fact]
    public void UnFalloRestaEstrellasAlPresupuestoDelNivel()
    {
        Cargar();
        Jugar();
        Fallar();
        Hacer("wait 1", "tap LanzaBolas", "wait 8");
        // One fail before the win leaves 48, four stars below the 52 of a clean win.
        Assert.Equal(48, PlayerPrefs.GetInt("SaveEstrellaTotal"));
    }

    [Fact]
    public void TocarLaPantallaNoCuestaSinPelotaEnVueloNiSiEntraEnElBarril()
    {
        Cargar();
        Jugar();
        Assert.Contains("texVida: 3", Hacer("tap ToquePanel", "wait 0.3"));
        Hacer("tap LanzaBolas", "wait 2.7");
        Assert.False(PlayerGana.playerGanaIns.estrellaOn);
        // The ball goes in between 2.7 and 3 s, so this tap meets a ball bound for the barrel and
        // costs no life.
        Assert.Contains("texVida: 3", Hacer("tap ToquePanel", "wait 0.3"));
        Assert.True(PlayerGana.playerGanaIns.estrellaOn);
    }

    [Fact]
    public void SoloSeLanzaJugandoYUnaPelotaALaVez()
    {
        Cargar();
        Hacer("click PuenteBotones BotonPlay", "tap LanzaBolas");
        Assert.False(LanzaBolas.lanzaBolasIns.tocar);
        Hacer("wait 1", "tap LanzaBolas", "wait 0.5", "tap LanzaBolas");
        Assert.True(GameObject.Find("Pelota2D").GetComponent<Rigidbody2D>().velocity.y < 10);
    }

    [Fact]
    public void UnNivelSinBonusNoDejaNadaPendiente()
    {
        Cargar();
        // With this seed the heart roll fails and the bomb roll gives 5, which is no bonus.
        UnityEngine.Random.InitState(16);
        Assert.DoesNotContain("textVida: ", Jugar());
        Assert.NotEqual(5, PlayerPrefs.GetInt("SaveVidaAleatoria"));
    }
}
