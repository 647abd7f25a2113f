/*
 * Runs a timed pickup that is either an extra life or a bomb, and keeps its state in PlayerPrefs
 * so a restart can resume it. On Start it either restores a saved pickup or rolls a new one. While
 * active, it counts numero down from 10 once per second and hides itself at 0. When the Player
 * touches it, it flies to the TargetVida object. On arrival it credits VistaJuego with a life or a
 * bomb and clears the saved state.
 */
using UnityEngine;

public class VidaExtra : MonoBehaviour {

    bool sumarOn;
    Transform targetVida;
    public GameObject corazon;
    public GameObject bomba;
    public GameObject bombaParticula;
    /// <summary>
    /// Seconds left before the pickup disappears. It is saved to SaveNumero at each tick, so a
    /// restart resumes the countdown where it stopped.
    /// </summary>
    int numero = 10;
    float tiempo = 1;
    public static VidaExtra instancia;
    public TextMesh textVida;
    public TextMesh textVidaSom;
    public AudioClip saleOn;
    public AudioClip saleOff;
    public AudioClip gana;
    bool tiempoOn;

    void Start() {
        targetVida = GameObject.Find("TargetVida").transform;
        instancia = this;
        bomba.SetActive(false);
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Animator>().speed = 0;
        textVida.GetComponent<MeshRenderer>().enabled = false;
        textVidaSom.GetComponent<MeshRenderer>().enabled = false;
        ContinuaVidaAleatoria();
    }


    void Update() {
        if (sumarOn) {
            // MoveTowards never overshoots, so the exact equality check is reached once the
            // remaining distance is under one frame's step of 20 units per second.
            transform.position = Vector3.MoveTowards(transform.position,targetVida.position, 20 * Time.deltaTime);
            if (transform.position == targetVida.position) {
                corazon.SetActive(false);
                sumarOn = false;
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<Animator>().speed = 0;
                if (!bomba.activeSelf) {
                    VistaJuego.vistaJuegoIns.VidaMas();
                } else {
                    VistaJuego.vistaJuegoIns.BombaMas();
                    bomba.transform.localPosition = new Vector3(0.069f, -0.109f, 0);
                    bomba.SetActive(false);
                    bombaParticula.SetActive(false);
                }
                // A SaveFx value of 0, which GetInt also returns when the key is unset, means
                // sound effects are on.
                if (PlayerPrefs.GetInt("SaveFx") == 0) {
                    GetComponent<AudioSource>().clip = gana;
                    GetComponent<AudioSource>().Play();
                }
                TiempoOff();
            }
        }
        if (tiempoOn) {
            // tiempo gathers one second of frame time before each tick; for example, at 60 frames
            // per second about 60 frames pass before numero drops from 10 to 9.
            tiempo -= 1 * Time.deltaTime;
            if (tiempo <= 0) {
                tiempo = 1;
                numero--;
                PlayerPrefs.SetInt("SaveNumero", numero);
                textVida.text = numero.ToString();
                textVidaSom.text = textVida.text;
                if (PlayerPrefs.GetInt("SaveFx") == 0) {
                    textVida.GetComponent<AudioSource>().Play();
                }

                if (numero == 0) {
                    Reset();
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D otro) {
        // Collecting stops the countdown and writes the cleared state at once, so the pickup is
        // not resumed even if the scene ends before it arrives.
        if (otro.tag == "Player") {
            sumarOn = true;
            tiempoOn = false;
            textVida.GetComponent<MeshRenderer>().enabled = false;
            textVidaSom.GetComponent<MeshRenderer>().enabled = false;
            PlayerPrefs.SetInt("SaveNumero",10);
            PlayerPrefs.SetInt("SaveVidaAleatoria", 0);
            if (!bomba.activeSelf) {
                corazon.SetActive(true);
            } else {
                // While the pickup flies, the bomb is shifted along its local x and its particles
                // are shown; Update moves it back on arrival.
                bomba.transform.localPosition = new Vector3(1.82f, -0.109f,0);
                bombaParticula.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The values 5 and 9 are the codes VidaAleatoria writes for a life and a bomb. Any other
    /// stored value, including the default 0, rolls a new pickup.
    /// </summary>
    void ContinuaVidaAleatoria() {
        if (PlayerPrefs.GetInt("SaveVidaAleatoria") == 5) {
            numero = PlayerPrefs.GetInt("SaveNumero");
            textVida.text = numero.ToString();
            textVidaSom.text = textVida.text;
            tiempoOn = true;
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<Animator>().speed = 0.5f;
            textVida.GetComponent<MeshRenderer>().enabled = true;
            textVidaSom.GetComponent<MeshRenderer>().enabled = true;
        } else if (PlayerPrefs.GetInt("SaveVidaAleatoria") == 9) {
            numero = PlayerPrefs.GetInt("SaveNumero");
            textVida.text = numero.ToString();
            textVidaSom.text = textVida.text;
            bomba.SetActive(true);
            tiempoOn = true;
            
            // The bomb case leaves the sprite renderer off and the animator stopped, as
            // VidaAleatoria does.
            GetComponent<BoxCollider2D>().enabled = true;

            textVida.GetComponent<MeshRenderer>().enabled = true;
            textVidaSom.GetComponent<MeshRenderer>().enabled = true;
        }else if(PlayerPrefs.GetInt("SaveVidaAleatoria") != 5 && PlayerPrefs.GetInt("SaveVidaAleatoria") != 9) {
            VidaAleatoria();
        }
    }

    /// <summary>
    /// Calls ResetaCamara on CamaraSigue, then picks a life with a chance of 1 in 6. Failing that,
    /// it picks a bomb with a chance of 1 in 10, so about 5/60 of rolls give a bomb.
    /// </summary>
    void VidaAleatoria() {
        CamaraSigue.camaraSigueIns.ResetaCamara();
        int x = Random.Range(0,6);
        if (x == 5) {
            tiempoOn = true;
            GetComponent<SpriteRenderer>().enabled = true;
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<Animator>().speed = 0.5f;
            if (PlayerPrefs.GetInt("SaveFx") == 0) {
                GetComponent<AudioSource>().clip = saleOn;
                GetComponent<AudioSource>().Play();
            }
            textVida.GetComponent<MeshRenderer>().enabled = true;
            textVidaSom.GetComponent<MeshRenderer>().enabled = true;
        }

        if (x != 5) {
            // x becomes 9 for a bomb or 0 for nothing, so the stored code is always 5, 9 or 0.
            x = Random.Range(0, 10) == 9 ? 9 : 0;
            if (x == 9) {
                bomba.SetActive(true);
                tiempoOn = true;
                GetComponent<BoxCollider2D>().enabled = true;
                textVida.GetComponent<MeshRenderer>().enabled = true;
                textVidaSom.GetComponent<MeshRenderer>().enabled = true;
            }
        }

        PlayerPrefs.SetInt("SaveVidaAleatoria", x);
    }

    /// <summary>
    /// Hides the pickup, stops the countdown, and resets numero, tiempo and the saved codes to
    /// their starting values. It does not change the Animator speed.
    /// </summary>
    void TiempoOff() {
        tiempoOn = false;
        textVida.GetComponent<MeshRenderer>().enabled = false;
        textVidaSom.GetComponent<MeshRenderer>().enabled = false;
        bomba.SetActive(false);
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        numero = 10;
        PlayerPrefs.SetInt("SaveNumero", numero);
        PlayerPrefs.SetInt("SaveVidaAleatoria", 0);
        tiempo = 1;
        textVida.text = numero.ToString();
        textVidaSom.text = textVida.text;
    }


    /// <summary>
    /// Ends the pickup when the countdown runs out, playing the saleOff clip if effects are on.
    /// </summary>
    public void Reset() {
        TiempoOff();
        if (PlayerPrefs.GetInt("SaveFx") == 0) {
            GetComponent<AudioSource>().clip = saleOff;
            GetComponent<AudioSource>().Play();
        }
        
    }

    public void ResetPadre() {

    }

}
