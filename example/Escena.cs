/*
 * Builds the whole game scene in code. Objeto makes each GameObject under its parent, and small
 * helpers add components and blank named assets. Every field that the game's scripts read is wired
 * here by hand before Engine.Load joins the listed roots and one Engine.Frame runs their Start and
 * Update. Objects made with no parent and not passed to Engine.Load stay outside the scene as
 * templates that scripts copy: Pelota, Bomba, CorazonRoto, EstrellaPuntos and the twelve levels.
 * Cargar must run first, because Ejecutar turns a text command into a method call, a tap or
 * elapsed frames, and Pantalla looks up "Main Camera" by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, which Unity does for the game: builds the scene in code (no Unity scene file),
/// loads it, and takes the player's taps, button clicks and waits. Tests use it too.
/// </summary>
public static class Escena
{
    /// <summary>Builds and loads a new scene, then runs its first frame.</summary>
    public static void Cargar()
    {
        // Reset empties the scene, sounds, routines and trigger contacts, so Cargar can run again,
        // as each test may, without objects of an earlier scene staying in it.
        Engine.Reset();
        // Pantalla finds this object by the name "Main Camera" to print its position, so the name
        // must stay.
        GameObject camara = Objeto("Main Camera", null, 0, 0, -10);
        camara.AddComponent<CamaraSigue>();

        GameObject suelo = Objeto("Suelo", null, 0, -4);
        Caja(suelo, false, 30, 1);
        // This box is a trigger, so falling bodies pass into it instead of stopping on it. Once
        // PlayerGana.AbreSuelo deactivates Suelo, a level resting at y -3.25 falls until its base
        // reaches this box, whose top is at y -9.
        GameObject destructor = Objeto("DestructorNiveles", null, 0, -10);
        Caja(destructor, true, 40, 2);
        destructor.AddComponent<DestructorNiveles>().suelo = suelo;
        // A 40 by 40 box centred on the origin; being a trigger, it never blocks a body in
        // Engine.Physics.
        GameObject toque = Objeto("ToquePanel", null);
        Caja(toque, true, 40, 40);
        toque.AddComponent<ToquePanel>();

        // Template for LanzaBolas, which copies it as "Pelota2D" and clears isKinematic on a tap;
        // the "Player" tag is what PlayerGana's barrel checks.
        GameObject pelota = Objeto("Pelota", null);
        pelota.tag = "Player";
        pelota.AddComponent<Rigidbody2D>().isKinematic = true;
        Caja(pelota, false, 0.5f, 0.5f);
        GameObject lanzador = Objeto("LanzaBolas", null, -6, -2);
        Caja(lanzador, true);
        Sonido(lanzador, "lanza");
        LanzaBolas lanzaBolas = lanzador.AddComponent<LanzaBolas>();
        lanzaBolas.pelota = pelota;
        // This example ignores frame stepping and uses the Engine's gravity of 9.81. A throw from
        // (-6, -2) peaks after 14 / 9.81 ≈ 1.43 s at about (-1.7, 8.0), within reach of each
        // level's VidaExtra at (-1.6, 7.8). It reaches the barrel's x of 2.5 after 8.5 / 3 ≈ 2.83
        // s, at y ≈ -2 + 14·2.83 − 4.905·2.83² ≈ -1.7, inside the barrel trigger centred at y
        // -2.25. Changing this speed or those positions can make the ball miss both.
        lanzaBolas.velocidad = new Vector2(3, 14);

        GameObject escenaColor = Objeto("EscenaColor", null);
        EscenaColor color = escenaColor.AddComponent<EscenaColor>();
        color.fondo = Objeto("Fondo", escenaColor).AddComponent<SpriteRenderer>();
        color.fondoM = Objeto("FondoMedio", escenaColor).AddComponent<SpriteRenderer>();
        // Varios makes blank sprites named fondoMedio0 to fondoMedio7.
        color.fondoMedio = Varios<Sprite>("fondoMedio", 8);
        // Ten colours for i = 0 to 9, with red rising and green falling in tenths: index 0 is (0,
        // 1, 0.5) and index 9 is (0.9, 0.1, 0.5).
        color.fondoColor = Enumerable.Range(0, 10).Select(i => new Color(i / 10f, 1 - i / 10f, 0.5f, 1)).ToArray();
        color.suelo = new Material { name = "suelo" };
        color.barras = new Material { name = "barras" };
        color.barril = new Material { name = "barril" };
        color.barril1 = new Material { name = "barril1" };

        GameObject gestor = Objeto("GameManager", null);
        GameManager gameManager = gestor.AddComponent<GameManager>();
        Sonido(gestor, "finJuego");
        GameObject anuncios = Objeto("GoogleMobileAdsDemoScript", null);
        // The unit id is only a label here; the Google Mobile Ads stub prints it when an
        // interstitial loads or shows.
        anuncios.AddComponent<GoogleMobileAdsDemoScript>().adUnitId = "interstitial-fin-juego";

        GameObject menu = Objeto("CanvasPlayGame", null);
        GameObject vista = Objeto("CanvasViewGame", null);
        GameObject fin = Objeto("CanvasGameOver", null);
        // Pantalla prints each of these as "[name]" while its Canvas is enabled, and shows a Text
        // only while the nearest Canvas above it is enabled.
        gameManager.menuInicio = menu.AddComponent<Canvas>();
        gameManager.canvasVistaJuego = vista.AddComponent<Canvas>();
        gameManager.canvasGameOver = fin.AddComponent<Canvas>();

        GameObject playGame = Objeto("PlayGame", menu);
        playGame.AddComponent<PlayGame>().infoLevel = Texto("infoLevel", playGame);

        PuenteBotones puente = Objeto("PuenteBotones", menu).AddComponent<PuenteBotones>();
        puente.fondoPlay = Animador("fondoPlay", menu);
        puente.botonVideo = Animador("botonVideo", menu);
        puente.rodilloVideo = Animador("rodilloVideo", menu);
        puente.botonVideoMenu = Animador("botonVideoMenu", menu);
        puente.botonAjusteMenu = Animador("botonAjusteMenu", menu);
        Sonido(puente.botonAjusteMenu.gameObject, "boton");
        puente.fondoCollider = Caja(puente.fondoPlay.gameObject, true, 40, 40);
        puente.canvasPlay = gameManager.menuInicio;

        GameObject audio = Objeto("AudioAndFx", menu);
        AudioAndFx audioAndFx = audio.AddComponent<AudioAndFx>();
        // With no clip, the stub's AudioSource.Play notes just the object's name, AudioAndFx;
        // musicaClip holds musica0 to musica19.
        audioAndFx.musica = Sonido(audio, null);
        audioAndFx.imgFx = Imagen("imgFx", audio);
        audioAndFx.imgMusica = Imagen("imgMusica", audio);
        audioAndFx.imgVolumen = Imagen("imgVolumen", audio);
        audioAndFx.musicaClip = Varios<AudioClip>("musica", 20);

        GameObject tienda = Objeto("EstrellaMenu", menu);
        tienda.AddComponent<Animator>();
        EstrellaMenu estrellaMenu = tienda.AddComponent<EstrellaMenu>();
        estrellaMenu.menu = Imagen("menuEstrellas", tienda);
        estrellaMenu.texMenu = Texto("estrellasTienda", tienda);
        estrellaMenu.texVida = Texto("precioVida", tienda);
        estrellaMenu.texBomba = Texto("precioBomba", tienda);
        Sonido(estrellaMenu.texMenu.gameObject, "boton");
        // The price texts get sources without a clip, so a Play on them before a clip is set is
        // noted by the object's name alone, such as precioVida.
        Sonido(estrellaMenu.texVida.gameObject, null);
        Sonido(estrellaMenu.texBomba.gameObject, null);
        estrellaMenu.vidas = Texto("vidasTienda", tienda);
        estrellaMenu.bombas = Texto("bombasTienda", tienda);
        estrellaMenu.error = new AudioClip { name = "error" };
        estrellaMenu.ok = new AudioClip { name = "ok" };

        GameObject check = Objeto("CheckPointMenu", menu);
        check.AddComponent<Image>();
        CheckPointMenu checkPointMenu = check.AddComponent<CheckPointMenu>();
        checkPointMenu.menuCheck = Animador("menuCheck", check);
        Sonido(checkPointMenu.menuCheck.gameObject, "boton");
        checkPointMenu.imgTex = Imagen("imgTex", check);
        checkPointMenu.ImgEstrellas = Varios<Sprite>("medalla", 4);
        // Ten star images, estrella0 to estrella9, while ImgEstrellas holds four medal sprites,
        // medalla0 to medalla3.
        checkPointMenu.Estrellas = Enumerable.Range(0, 10).Select(i => Imagen("estrella" + i, check)).ToArray();
        checkPointMenu.candados = Objeto("candados", check).transform;
        // candados gets ten children named by their digit, 0 to 9, in that order. btn images are
        // made only for 1 to 9, each with raycastTarget off.
        for (int i = 0; i < 10; i++)
        {
            Imagen("" + i, checkPointMenu.candados.gameObject);
            if (i > 0)
            {
                Imagen("btn" + i, check).raycastTarget = false;
            }
        }

        GameObject animacion = Objeto("Animaciones", null);
        Animaciones animaciones = animacion.AddComponent<Animaciones>();
        // Each public Animator field of Animaciones gets an Animator on a child named after the
        // field, so an Animator field added to Animaciones is filled without a change here. Fields
        // of other types are set below by hand.
        foreach (FieldInfo campo in typeof(Animaciones).GetFields().Where(f => f.FieldType == typeof(Animator)))
        {
            campo.SetValue(animaciones, Animador(campo.Name, animacion));
        }
        animaciones.btnContinuaColor = Imagen("btnContinuaColor", fin);
        animaciones.btnContinuaColor1 = Imagen("btnContinuaColor1", menu);
        animaciones.texVideoVida = Texto("texVideoVida", fin);
        animaciones.texVideoBomba = Texto("texVideoBomba", fin);
        animaciones.texVideoVida1 = Texto("texVideoVida1", menu);
        animaciones.texVideoBomba1 = Texto("texVideoBomba1", menu);

        GameObject hud = Objeto("VistaJuego", vista);
        Sonido(hud, "resta");
        VistaJuego vistaJuego = hud.AddComponent<VistaJuego>();
        vistaJuego.texNivel = Texto("texNivel", hud);
        vistaJuego.texVida = Texto("texVida", hud);
        vistaJuego.texBomba = Texto("texBomba", hud, -4, 8);
        vistaJuego.texEstrella = Texto("texEstrella", hud);
        vistaJuego.vidaAni = Animador("vidaAni", hud);
        // vidaAni sits at (-7, 9), the same place as TargetVida below.
        vistaJuego.vidaAni.transform.localPosition = new Vector3(-7, 9, 0);
        vistaJuego.checkPoint = Objeto("checkPoint", hud);
        Sonido(vistaJuego.checkPoint, "checkPoint");
        Imagen("Estrella", vistaJuego.checkPoint);
        Imagen("Estrella1", vistaJuego.checkPoint);
        // Like Pelota, CorazonRoto and Bomba are templates outside the scene. Bomba's "Player" tag
        // means PlayerGana's barrel wins the level for a bomb as well as for a ball.
        vistaJuego.corazon = Corazon();
        vistaJuego.bombaIns = Objeto("Bomba", null);
        vistaJuego.bombaIns.tag = "Player";
        vistaJuego.bombaIns.AddComponent<Rigidbody2D>().isKinematic = true;
        Caja(vistaJuego.bombaIns, false);
        Sonido(vistaJuego.bombaIns, "bomba");
        vistaJuego.bombaIns.AddComponent<Bomba>();
        // Target and TargetVida carry only a position in CanvasViewGame, at (6, 9) and (-7, 9);
        // Target also holds the "estrella" sound.
        Sonido(Objeto("Target", vista, 6, 9), "estrella");
        Objeto("TargetVida", vista, -7, 9);

        GameOver gameOver = Objeto("GameOver", fin).AddComponent<GameOver>();
        gameOver.fondo = Animador("fondoGameOver", fin);
        // GameOver is handed the start menu's fondoPlay and canvas, so it acts on objects that
        // belong to CanvasPlayGame.
        gameOver.fondoPlayGame = puente.fondoPlay;
        gameOver.playGame = gameManager.menuInicio;
        gameOver.fondoCollider = Caja(gameOver.fondo.gameObject, true, 40, 40);
        gameOver.texLevel = Texto("texLevel", fin);
        gameOver.texEstrella = Texto("texEstrellaTotal", fin);
        gameOver.infoLevel = Texto("infoLevelGameOver", fin);

        GameObject niveles = Objeto("Niveles", null);
        Niveles constructor = niveles.AddComponent<Niveles>();
        GameObject estrella = Objeto("EstrellaPuntos", null);
        estrella.AddComponent<EstrellaPuntos>();
        // Twelve templates, Nivel0 to Nivel11, all share the one EstrellaPuntos template. Once
        // VistaJuego.nivel reaches 12, Niveles.ReiniciaNivel builds no level and starts
        // Congratulation instead.
        constructor.niveles = Enumerable.Range(0, 12).Select(i => Nivel(i, estrella)).ToArray();
        GameObject fuegos = Objeto("Congratulation", niveles, 0, 5);
        Sonido(fuegos, "fuegos");
        constructor.congratulation = fuegos.AddComponent<Congratulation>();
        constructor.congratulation.particulaPosi = Objeto("particulas", fuegos).transform;
        // Five particles at x -2 to 2 (i − 2), each starting inactive with its own "explosion"
        // sound.
        constructor.congratulation.particula = Enumerable.Range(0, 5).Select(i =>
        {
            GameObject particula = Objeto("particula" + i, constructor.congratulation.particulaPosi.gameObject, i - 2);
            particula.SetActive(false);
            Sonido(particula, "explosion");
            particula.AddComponent<FuegosExplosion>();
            return particula;
        }).ToArray();

        // Only these roots and their descendants join the scene, and Awake runs on them. Their
        // order here becomes Engine.Scene's order, which sets the order in which Start and Update
        // run and in which Pantalla lists objects.
        Engine.Load(camara, suelo, destructor, toque, lanzador, escenaColor, gestor, anuncios, vista, menu, fin, animacion, niveles);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one line of input: "click OBJECT METHOD [N|WORD]" calls a public method on a component of
    /// the active object OBJECT, with the int N or the string WORD if given, as a button would;
    /// "tap OBJECT" touches its collider; "wait SECONDS" runs the game.
    /// A click or tap is followed by one frame.
    /// </summary>
    public static void Ejecutar(string linea)
    {
        // Empty entries are dropped, so repeated spaces don't shift the words. An empty line gives
        // no parts and ends at the "not understood" message.
        string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // When Find gives null, click and tap also end at that message.
        GameObject objeto = partes.Length > 1 ? GameObject.Find(partes[1]) : null;
        float segundos = 0;
        if ((partes.Length == 3 || partes.Length == 4) && partes[0] == "click" && objeto != null)
        {
            // Each extra word becomes an int if int.TryParse accepts it, else it stays a string:
            // "click X M 3" passes 3 as an int, while "click X M 3.5" passes the string "3.5".
            object[] argumentos = partes.Skip(3).Select(p => int.TryParse(p, out int n) ? n : (object)p).ToArray();
            Type[] tipos = Type.GetTypeArray(argumentos);
            // The lookup uses those runtime types, so with no extra word only a parameterless
            // public method matches. If several components have a match, the first in
            // GetComponents order is called.
            MonoBehaviour componente = objeto.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(partes[2], tipos) != null);
            if (componente == null)
            {
                Console.WriteLine("no public method " + partes[2] + " on " + partes[1]);
                return;
            }
            try
            {
                // Reflection wraps the method's exception in TargetInvocationException; only the
                // inner one is printed, and the frame below still runs.
                componente.GetType().GetMethod(partes[2], tipos).Invoke(componente, argumentos);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            Engine.Frame();
        }
        else if (partes.Length == 2 && partes[0] == "tap" && objeto != null)
        {
            // The tap is just the OnMouseDown message sent to the object; no position or collider
            // hit test is made.
            objeto.SendMessage("OnMouseDown");
            Engine.Frame();
        }
        else if (partes.Length == 2 && partes[0] == "wait" && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
        {
            // The invariant culture makes "0.5" read as half a second whatever the machine's
            // locale; Engine.Run turns it into a count of frames.
            Engine.Run(segundos);
        }
        else
        {
            Console.WriteLine("not understood (click OBJECT METHOD [N|WORD], tap OBJECT, wait SECONDS; OBJECT active): " + linea);
        }
    }

    /// <summary>
    /// What the player sees: the enabled canvases, each visible Text and TextMesh as "name: text",
    /// where the camera is, and the sounds started since the last look.
    /// </summary>
    public static string Pantalla()
    {
        StringBuilder pantalla = new StringBuilder();
        // Load adds each root before its descendants, so a loaded Text comes after its canvas's
        // header line, indented beneath it.
        foreach (GameObject objeto in Engine.Scene.Where(o => o.activeInHierarchy))
        {
            Canvas canvas = objeto.GetComponent<Canvas>();
            Text texto = objeto.GetComponent<Text>();
            TextMesh letrero = objeto.GetComponent<TextMesh>();
            // The checks exclude one another: an object with an enabled Canvas prints only as a
            // header, even if it also has a Text.
            if (canvas != null && canvas.enabled)
            {
                pantalla.AppendLine("[" + objeto.name + "]");
            }
            else if (texto != null && texto.enabled && Lienzo(objeto.transform).enabled)
            {
                // Requires every active Text to have a Canvas on itself or an ancestor, as each
                // Text made by Cargar has.
                pantalla.AppendLine("  " + objeto.name + ": " + texto.text);
            }
            else if (letrero != null && letrero.GetComponent<MeshRenderer>().enabled)
            {
                // TextMeshes belong to world objects such as barrels, so they print unindented and
                // are hidden when their MeshRenderer is disabled.
                pantalla.AppendLine(objeto.name + ": " + letrero.text);
            }
        }
        pantalla.AppendLine("camera: " + GameObject.Find("Main Camera").transform.position);
        // TakeSounds empties the list, so each sound shows in only one screen.
        pantalla.AppendLine("sounds: " + string.Join(", ", Engine.TakeSounds()));
        return pantalla.ToString();
    }

    /// <summary>
    /// Returns the Canvas on this transform or the nearest ancestor, checking upward one parent at
    /// a time.
    /// </summary>
    static Canvas Lienzo(Transform transform)
    {
        return transform.GetComponent<Canvas>() ?? Lienzo(transform.parent);
    }

    /// <summary>
    /// A level prefab: a dynamic body resting on Suelo with a solid base, the barrel, the bonus, a
    /// BotonNivel with its bar, a hinge with its button and decorations, placed on the throw's path.
    /// </summary>
    static GameObject Nivel(int numero, GameObject estrella)
    {
        // The 0.5-high base, centred at y -3.25, ends at -3.5, which is Suelo's top (-4 + 0.5).
        // Engine's Overlap compares strictly, so touching is not overlapping. Every downward step
        // is therefore blocked, and the level rests there.
        GameObject nivel = Objeto("Nivel" + numero, null, 0, -3.25f);
        nivel.tag = "Niveles";
        nivel.AddComponent<Rigidbody2D>();
        Caja(nivel, false, 16, 0.5f);

        GameObject barril = Objeto("barril", nivel, 2.5f, 1);
        barril.AddComponent<SpriteRenderer>();
        Caja(barril, true, 1.5f, 1.5f);
        // Every level's barrel shares the one EstrellaPuntos template that PlayerGana copies for
        // each star.
        barril.AddComponent<PlayerGana>().estrella = estrella;
        PuntosBarril puntos = barril.AddComponent<PuntosBarril>();
        puntos.joi = Animador("joi", barril);
        puntos.joiBrazo = Animador("joiBrazo", barril);
        puntos.texPuntos = Letrero("texPuntos", barril);
        puntos.texPuntosSo = Letrero("texPuntosSo", barril);
        // Fifteen faces, cara0 to cara14.
        puntos.caras = Varios<Sprite>("cara", 15);

        // Local (-1.6, 11.05) on a level at y -3.25 puts the bonus at (-1.6, 7.8), by the top of
        // the throw worked out for LanzaBolas above.
        GameObject bonus = Objeto("VidaExtra", nivel, -1.6f, 11.05f);
        bonus.AddComponent<SpriteRenderer>();
        Caja(bonus, true);
        bonus.AddComponent<Animator>();
        Sonido(bonus, null);
        VidaExtra vidaExtra = bonus.AddComponent<VidaExtra>();
        vidaExtra.corazon = Objeto("corazon", bonus);
        // corazon and bombaParticula start inactive, while bomba starts active.
        vidaExtra.corazon.SetActive(false);
        vidaExtra.bomba = Objeto("bomba", bonus);
        vidaExtra.bombaParticula = Objeto("bombaParticula", bonus);
        vidaExtra.bombaParticula.SetActive(false);
        vidaExtra.textVida = Letrero("textVida", bonus);
        Sonido(vidaExtra.textVida.gameObject, "tic");
        vidaExtra.textVidaSom = Letrero("textVidaSom", bonus);
        vidaExtra.saleOn = new AudioClip { name = "saleOn" };
        vidaExtra.saleOff = new AudioClip { name = "saleOff" };
        vidaExtra.gana = new AudioClip { name = "gana" };

        GameObject boton = Objeto("BotonNivel", nivel, -5, 5.4f);
        boton.AddComponent<SpriteRenderer>();
        Caja(boton, true);
        Sonido(boton, null);
        BotonNivel botonNivel = boton.AddComponent<BotonNivel>();
        // barra lives on the level, not on the button, though BotonNivel holds it.
        botonNivel.barra = Animador("barra", nivel);
        // This one sprite is shared with the level's BotonBisagra below.
        botonNivel.botonOn = new Sprite { name = "botonOn" };

        GameObject bisagra = Objeto("Bisagra", nivel, 1.3f, 6.2f);
        // Engine.Physics moves only Rigidbody2D bodies, so this joint has no effect on motion
        // here.
        bisagra.AddComponent<HingeJoint2D>();
        GameObject botonBisagra = Objeto("BotonBisagra", bisagra);
        botonBisagra.AddComponent<SpriteRenderer>();
        Caja(botonBisagra, true);
        Sonido(botonBisagra, null);
        botonBisagra.AddComponent<BotonBisagra>().botonOn = botonNivel.botonOn;

        GameObject decoracion = Objeto("Decoracion", nivel, -3, 1);
        decoracion.AddComponent<Animator>();
        decoracion.AddComponent<SpriteRenderer>();
        // Thirteen sprites, decoracion0 to decoracion12.
        decoracion.AddComponent<AnimaSprites>().img = Varios<Sprite>("decoracion", 13);
        GameObject emoji = Objeto("Emoji", nivel, 5, 1);
        emoji.AddComponent<Animator>();
        emoji.AddComponent<Emoji>();
        return nivel;
    }

    /// <summary>The heart that breaks when a life is lost: it falls, then its two pieces.</summary>
    static GameObject Corazon()
    {
        GameObject corazon = Objeto("CorazonRoto", null);
        // A template outside the scene; being kinematic, Engine.Physics leaves it in place until a
        // script clears isKinematic.
        corazon.AddComponent<Rigidbody2D>().isKinematic = true;
        Sonido(corazon, null);
        CorazonRoto roto = corazon.AddComponent<CorazonRoto>();
        roto.cae = new AudioClip { name = "cae" };
        roto.rompe = new AudioClip { name = "rompe" };
        for (int i = 0; i < 2; i++)
        {
            // Two pieces at x -0.5 and 0.5, each a kinematic body with a 0.5 trigger box.
            GameObject pieza = Objeto("pieza" + i, corazon, i - 0.5f);
            pieza.AddComponent<Rigidbody2D>().isKinematic = true;
            Caja(pieza, true, 0.5f, 0.5f);
        }
        return corazon;
    }

    static GameObject Objeto(string nombre, GameObject padre, float x = 0, float y = 0, float z = 0)
    {
        // The position is set after parenting, so x, y and z are relative to padre; for a root
        // they are world coordinates.
        GameObject objeto = new GameObject(nombre);
        objeto.transform.SetParent(padre?.transform);
        objeto.transform.localPosition = new Vector3(x, y, z);
        return objeto;
    }

    static Text Texto(string nombre, GameObject padre, float x = 0, float y = 0) => Objeto(nombre, padre, x, y).AddComponent<Text>();

    static Image Imagen(string nombre, GameObject padre) => Objeto(nombre, padre).AddComponent<Image>();

    static Animator Animador(string nombre, GameObject padre) => Objeto(nombre, padre).AddComponent<Animator>();

    static TextMesh Letrero(string nombre, GameObject padre)
    {
        GameObject objeto = Objeto(nombre, padre);
        objeto.AddComponent<MeshRenderer>();
        return objeto.AddComponent<TextMesh>();
    }

    static AudioSource Sonido(GameObject objeto, string clip)
    {
        AudioSource fuente = objeto.AddComponent<AudioSource>();
        fuente.clip = clip == null ? null : new AudioClip { name = clip };
        return fuente;
    }

    static BoxCollider2D Caja(GameObject objeto, bool trigger, float ancho = 1, float alto = 1)
    {
        BoxCollider2D caja = objeto.AddComponent<BoxCollider2D>();
        caja.isTrigger = trigger;
        caja.size = new Vector2(ancho, alto);
        return caja;
    }

    static T[] Varios<T>(string nombre, int cuantos) where T : UnityEngine.Object, new()
    {
        // For example, Varios<Sprite>("medalla", 4) gives medalla0 to medalla3, each a new blank
        // object.
        return Enumerable.Range(0, cuantos).Select(i => new T { name = nombre + i }).ToArray();
    }
}
