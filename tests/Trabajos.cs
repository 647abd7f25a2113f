/*
 * Plays each of the game's features end to end through the Juego helpers: scenes load with chosen
 * saves, are driven by the same click, tap and wait lines the example uses, and are checked on the
 * screen text, PlayerPrefs and the scripts' static instances. The waits pin down the game's
 * timings, such as one second before play shows, about three from a throw to the barrel and five
 * more of star counting. Tests run one at a time, as the scene, the prefs path and the ad counter
 * are statics.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the game does, played as the example plays it.
/// </summary>
public class Trabajos : Juego
{
    [Fact]
    public void InicioMuestraElMenuConLoGuardadoYMusica()
    {
        Cargar();
        string pantalla = Escena.Pantalla();
        Assert.Contains("[CanvasPlayGame]", pantalla);
        Assert.DoesNotContain("[CanvasViewGame]", pantalla);
        Assert.Contains("sounds: AudioAndFx (musica1)", pantalla);
        Assert.Contains("infoLevel: :0", pantalla);

        // This second load writes into the same prefs file; infoLevel then follows SaveCheckPoint
        // 10 rather than SaveNivel 0, and a saved 1 for Fx and Musica turns each off.
        Cargar(("SaveVidas", 5), ("SaveFx", 1), ("SaveMusica", 1), ("SaveCheckPoint", 10), ("SaveNivel", 0));
        pantalla = Escena.Pantalla();
        Assert.Contains("vidasTienda: 5/20", pantalla);
        Assert.Contains("infoLevel: :10", pantalla);
        Assert.Equal(Color.red, AudioAndFx.audioAndFxIns.imgFx.color);
        Assert.Equal(0, AudioAndFx.audioAndFxIns.musica.volume);
    }

    [Fact]
    public void PlayEmpiezaEnElNivelCeroYMuestraElJuegoTrasUnSegundo()
    {
        Cargar();
        Assert.Contains("[CanvasPlayGame]", Hacer("click PuenteBotones BotonPlay"));
        string pantalla = Hacer("wait 1");
        Assert.Contains("[CanvasViewGame]", pantalla);
        Assert.Contains("texNivel: 0", pantalla);
        Assert.Contains("texVida: 3", pantalla);
        Assert.NotNull(Nivel(0));
    }

    [Fact]
    public void LanzarLaPelotaLaCamaraLaSigue()
    {
        Cargar();
        Jugar();
        Hacer("tap LanzaBolas", "wait 1.4");
        // After 1.4 s of flight the ball is above 7 and the camera has moved past 1, which is how
        // the test sees the camera follow.
        Assert.True(GameObject.Find("Pelota2D").transform.position.y > 7);
        Assert.True(GameObject.Find("Main Camera").transform.position.y > 1);
    }

    [Fact]
    public void GanarCuentaLasEstrellasYConstruyeElSiguienteNivel()
    {
        Cargar();
        Jugar();
        Color suelo = EscenaColor.instancia.suelo.color;
        Hacer("tap LanzaBolas", "wait 4.5");
        // GameObject.Find sees only active objects, so null means no active Suelo while the win is
        // counted.
        Assert.Null(GameObject.Find("Suelo"));
        string pantalla = Hacer("wait 3");
        Assert.Contains("texNivel: 1", pantalla);
        Assert.Equal(52, PlayerPrefs.GetInt("SaveEstrellaTotal"));
        Assert.NotNull(Nivel(1));
        // Nivel uses SingleOrDefault, so it fails if two objects share the prefix; Nivel0_ must be
        // gone, not just Nivel1_ added.
        Assert.Null(Nivel(0));
        Assert.NotNull(GameObject.Find("Suelo"));
        Assert.Single(Engine.Scene, o => o.name == "Pelota2D");
        Assert.NotEqual(suelo, EscenaColor.instancia.suelo.color);
    }

    [Fact]
    public void FallarCuestaUnaVidaYCuatroEstrellas()
    {
        Cargar();
        Jugar();
        Assert.Contains("texVida: 2", Fallar());
        Assert.Equal(50, VistaJuego.vistaJuegoIns.toqueEstrellas);
        Hacer("wait 1");
        GameObject pelota = GameObject.Find("Pelota2D");
        // Vector3 equality allows 1e-5 of distance, so one second after the fail the ball must be
        // back at the launcher to within that, and not yet thrown.
        Assert.Equal(GameObject.Find("LanzaBolas").transform.position, pelota.transform.position);
        Assert.False(LanzaBolas.lanzaBolasIns.tocar);
    }

    [Fact]
    public void SinVidasTerminaElJuegoTrasTresSegundos()
    {
        Cargar(("SaveEstrellaTotal", 70));
        Jugar();
        Fallar();
        Fallar();
        Fallar();
        // Fallar ends 0.3 s after each tap, so the Game Over canvas is absent 2.5 s later and
        // present at 3 s, showing level 0 and the 70 saved stars.
        Assert.DoesNotContain("[CanvasGameOver]", Hacer("wait 2.5"));
        string pantalla = Hacer("wait 0.5");
        Assert.Contains("[CanvasGameOver]", pantalla);
        Assert.Contains("texLevel: 0", pantalla);
        Assert.Contains("texEstrellaTotal: 70", pantalla);
        // InterstitialAd.shown is static and Juego does not reset it, so the check counts from a
        // snapshot rather than from zero.
        int vistos = InterstitialAd.shown;
        GoogleMobileAdsDemoScript.instancia.ShowInterstitial();
        Assert.Equal(vistos + 1, InterstitialAd.shown);
    }

    [Fact]
    public void ContinuarTrasElVideoDesdeElCheckPointGuardado()
    {
        Cargar(("SaveCheckPoint", 10), ("SaveVidas", 1));
        Jugar();
        Fallar();
        Hacer("wait 3");
        int vistos = InterstitialAd.shown;
        // The first Continuar only offers the video, showing the saved SaveVidas 1 out of 20; play
        // resumes on the second click, after the video's interstitial.
        Assert.Contains("texVideoVida: 1/20", Hacer("click PuenteBotones BotonContinuar"));
        Hacer("click PuenteBotones BotonVideoBusca");
        Assert.Equal(vistos + 1, InterstitialAd.shown);
        string pantalla = Hacer("click PuenteBotones BotonContinuar", "wait 1");
        Assert.Contains("[CanvasViewGame]", pantalla);
        Assert.Contains("texNivel: 10", pantalla);
        Assert.Contains("texVida: 1", pantalla);
        Assert.NotNull(Nivel(10));
        // Play started the run at checkPor 1; the next checkpoint is now level 20.
        Assert.Equal(2, VistaJuego.vistaJuegoIns.checkPor);
    }

    [Fact]
    public void VolverAlMenuDesdeElFinDelJuego()
    {
        Cargar(("SaveCheckPoint", 20));
        Jugar();
        Hacer("click PuenteBotones BotonAjustes", "click PuenteBotones ExitLevel");
        Assert.Contains("infoLevel: :20", Hacer("click GameOver AnimarFondoMenu"));
        string pantalla = Hacer("wait 1");
        Assert.Contains("[CanvasPlayGame]", pantalla);
        Assert.DoesNotContain("[CanvasGameOver]", pantalla);
        Assert.Contains("infoLevel: :20", pantalla);
        Assert.Equal(GameManager.GameState.menu, GameManager.gameManagerInstancia.currentGameState);
    }

    [Fact]
    public void AjustesDuranteElJuegoSeguirYSalirDelNivel()
    {
        Cargar(("SaveCheckPoint", 10), ("SavecheckPor", 2));
        Jugar();
        // Only the counter changes to 3; the built level stays Nivel0_, which lets Assert.Same
        // show that resuming from Ajustes keeps that object rather than building another.
        VistaJuego.vistaJuegoIns.nivel = 3;
        GameObject nivel = Nivel(0);
        string pantalla = Hacer("click PuenteBotones BotonAjustes");
        Assert.Contains("[CanvasPlayGame]", pantalla);
        Assert.Contains("infoLevel: :3", pantalla);
        Assert.Contains("[CanvasViewGame]", Hacer("click PuenteBotones BotonPlay", "wait 1"));
        Assert.Same(nivel, Nivel(0));
        Assert.Equal(3, VistaJuego.vistaJuegoIns.nivel);

        Hacer("click PuenteBotones BotonAjustes");
        Assert.Contains("[CanvasGameOver]", Hacer("click PuenteBotones ExitLevel"));
        // Leaving the level saves checkpoint 10 as SaveNivel, not the level 3 being played, and
        // keeps checkPor 2 from the saves.
        Assert.Equal(10, PlayerPrefs.GetInt("SaveNivel"));
        Assert.Equal(2, VistaJuego.vistaJuegoIns.checkPor);
    }

    [Fact]
    public void InterruptoresDeSonidoSeGuardanEntreSesiones()
    {
        Cargar();
        Assert.Contains("botonAjusteMenu (boton)", Hacer("click AudioAndFx AudioFx botonAjusteMenu"));
        Hacer("click AudioAndFx AudioFxOnOff");
        Assert.DoesNotContain("botonAjusteMenu", Hacer("click AudioAndFx AudioFx botonAjusteMenu"));
        Hacer("click AudioAndFx AudioOnOff");
        // Escena.Cargar reloads without saving anything first, unlike Juego.Cargar, so the new
        // scene sees only what the switches stored.
        Escena.Cargar();
        // The sounds line ends right after its label: with general sound off, no music plays.
        Assert.Contains("sounds: " + System.Environment.NewLine, Escena.Pantalla());
        Assert.Equal(Color.red, AudioAndFx.audioAndFxIns.imgFx.color);
        Assert.Equal(Color.red, AudioAndFx.audioAndFxIns.imgVolumen.color);
        Assert.Equal(0, AudioListener.volume);

        Hacer("click AudioAndFx AudioMusicaOnOff");
        Escena.Cargar();
        Assert.Equal(Color.red, AudioAndFx.audioAndFxIns.imgMusica.color);

        // Toggling general sound and music again turns both back on; fx stays off, so opening the
        // star shop plays no button sound.
        Hacer("click AudioAndFx AudioOnOff", "click AudioAndFx AudioMusicaOnOff");
        Escena.Cargar();
        Assert.Contains("AudioAndFx (musica1)", Escena.Pantalla());
        Hacer("click EstrellaMenu AnimacionOn");
        Assert.DoesNotContain("estrellasTienda (boton)", Escena.Pantalla());
    }

    [Fact]
    public void TiendaDeEstrellasVendeHastaElSaldoYSubeElPrecio()
    {
        Cargar(("SaveEstrellaTotal", 600));
        Hacer("click EstrellaMenu AnimacionOn", "click EstrellaMenu CompraVida");
        string pantalla = Hacer("click EstrellaMenu CompraVida");
        // The 600 stars pay for exactly two lives, leaving 0, and the life price has risen to 600;
        // the bomb's 200 is then out of reach and stays saved.
        Assert.Contains("estrellasTienda: 0", pantalla);
        Assert.Contains("precioVida: 600", pantalla);
        Assert.Contains("vidasTienda: 5/20", pantalla);
        Assert.Contains("precioVida (ok)", pantalla);
        pantalla = Hacer("click EstrellaMenu CompraBomba");
        Assert.Contains("precioBomba (error)", pantalla);
        Assert.Contains("bombasTienda: 0/10", pantalla);
        Assert.Equal(5, PlayerPrefs.GetInt("SaveVidas"));
        Assert.Equal(200, PlayerPrefs.GetInt("SaveCompraBomba"));
    }

    [Fact]
    public void MenuDeCheckPointsMuestraCandadosYMedallasYEligeElNivel()
    {
        Cargar(("SaveCheckPoint", 20), ("ValorEstrella1", 2), ("ValorEstrella2", 3));
        Hacer("click CheckPointMenu Animacion");
        CheckPointMenu menu = CheckPointMenu.instancia;
        // SaveCheckPoint 20 unlocks checkpoint button 2 (no lock, clickable) but not 3.
        Assert.False(menu.candados.Find("2").GetComponent<Image>().enabled);
        Assert.True(menu.candados.Find("3").GetComponent<Image>().enabled);
        Assert.True(GameObject.Find("btn2").GetComponent<Image>().raycastTarget);
        Assert.False(GameObject.Find("btn3").GetComponent<Image>().raycastTarget);
        // Estrellas follows the checkpoint and ImgEstrellas the medal, so ValorEstrella2 of 3
        // shows ImgEstrellas[3]; checkpoint 3, with no medal saved, shows none.
        Assert.Same(menu.ImgEstrellas[3], menu.Estrellas[2].sprite);
        Assert.False(menu.Estrellas[3].enabled);

        Assert.Contains("infoLevel: :20", Hacer("click CheckPointMenu SelecCheckPoint 2"));
        // Checkpoint 2 starts at level 20 with checkPor 3; checkpoint 1 goes back to level 0 with
        // checkPor 1.
        Assert.Equal(3, VistaJuego.vistaJuegoIns.checkPor);
        Assert.Contains("infoLevel: :0", Hacer("click CheckPointMenu SelecCheckPoint 1"));
        Assert.Equal(1, VistaJuego.vistaJuegoIns.checkPor);
        Assert.Equal(0, PlayerPrefs.GetInt("SaveNivel"));
    }

    [Fact]
    public void CheckPointCadaDiezNivelesConMedallaPorVidasPerdidas()
    {
        Cargar();
        Jugar();
        VistaJuego.vistaJuegoIns.nivel = 9;
        string pantalla = Hacer("tap LanzaBolas", "wait 8");
        // Winning level 9 plays the checkpoint, saves level 10 with SavecheckPor 2, and, with no
        // life lost, earns medal 3.
        Assert.Contains("checkPoint (checkPoint)", pantalla);
        Assert.Contains("texNivel: 10", pantalla);
        Assert.Equal(3, PlayerPrefs.GetInt("ValorEstrella1"));
        Assert.Equal(10, PlayerPrefs.GetInt("SaveCheckPoint"));
        Assert.Equal(2, PlayerPrefs.GetInt("SavecheckPor"));
    }

    [Fact]
    public void BombaVuelaSobreElBarrilYGanaElNivel()
    {
        Cargar(("SaveBombas", 1));
        Jugar();
        Assert.Contains("texBomba: 0", Hacer("click PuenteBotones SacarBomba"));
        Hacer("wait 3");
        Assert.True(PlayerGana.playerGanaIns.estrellaOn);
        Assert.Contains("texNivel: 1", Hacer("wait 5"));
    }

    [Fact]
    public void BonusSeRecogeCaducaYSigueTrasReiniciar()
    {
        Cargar(("SaveVidaAleatoria", 5), ("SaveNumero", 10));
        Hacer("click PuenteBotones BotonPlay", "wait 2.5");
        // SaveNumero is saved as the bonus count drops: 10 becomes 8 after 2.5 s of play, and the
        // reload below picks up that 8.
        int pendiente = PlayerPrefs.GetInt("SaveNumero");
        Assert.Equal(8, pendiente);
        Escena.Cargar();
        Assert.Contains("textVida: 8", Hacer("click PuenteBotones BotonPlay"));
        Hacer("wait 1", "tap LanzaBolas", "wait 2.5");
        // Collecting the heart bonus on the throw takes the three lives to 4 and clears
        // SaveVidaAleatoria.
        Assert.Equal(4, VistaJuego.vistaJuegoIns.vida);
        Assert.Equal(0, PlayerPrefs.GetInt("SaveVidaAleatoria"));

        // With SaveVidaAleatoria 9 the pending bonus is a bomb; its count of 2 is 1 by the end of
        // Jugar and runs out within 1.2 s more, clearing the save and the bomb counter.
        Cargar(("SaveVidaAleatoria", 9), ("SaveNumero", 2));
        Jugar();
        Assert.Contains("textVida: 1", Escena.Pantalla());
        Assert.NotNull(GameObject.Find("bomba"));
        Assert.DoesNotContain("textVida: ", Hacer("wait 1.2"));
        Assert.Equal(0, PlayerPrefs.GetInt("SaveVidaAleatoria"));
        Assert.Equal(0, VistaJuego.vistaJuegoIns.bomba);
    }

    [Fact]
    public void LaPelotaPulsaElBotonDelNivelYElDeLaBisagra()
    {
        Cargar();
        Jugar();
        Hacer("tap LanzaBolas", "wait 3");
        Assert.True(GameObject.Find("barra").GetComponent<Animator>().GetBool("barraMueve"));
        Assert.True(GameObject.Find("Bisagra").GetComponent<HingeJoint2D>().useMotor);
    }

    [Fact]
    public void TrasElUltimoNivelFuegosArtificialesYFinDelJuego()
    {
        Cargar();
        Jugar();
        VistaJuego.vistaJuegoIns.nivel = 11;
        string pantalla = Hacer("tap LanzaBolas", "wait 8");
        // Winning level 11 sets off the fireworks before Game Over, which shows level 12 within 12
        // more seconds, with no active Congratulation left.
        Assert.Contains("particula0 (explosion)", pantalla);
        Assert.DoesNotContain("[CanvasGameOver]", pantalla);
        pantalla = Hacer("wait 12");
        Assert.Contains("[CanvasGameOver]", pantalla);
        Assert.Contains("texLevel: 12", pantalla);
        Assert.Null(GameObject.Find("Congratulation"));
    }
}
