/*
 * Holds the HUD counters for lives, bombs, level and stars, keeps them in PlayerPrefs, and drives
 * level-ups and checkpoints. Other components reach it through the static vistaJuegoIns, which is
 * set in Start. SumarNivel runs on each completed level. Every tenth level, it grades a medal from
 * porcentaje, updates the saved checkpoint and shows the checkpoint panel for two seconds. Losing
 * the last life calls GameManager.GameOvers after three seconds, while Continuar and
 * ContinuarInicio restore lives and restart the level through Niveles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VistaJuego : MonoBehaviour {

    public Text texNivel;
    public Text texVida;
    public Text texBomba;
    public Text texEstrella;
    public Animator vidaAni;
    public int vida;
    public int bomba = 0;
    public int nivel;
    public int estrellas;
    public int estrellasTotal;
    public GameObject corazon;
    public GameObject bombaIns;
    public GameObject checkPoint;
    /// <summary>
    /// Star budget for the current stage. SumaEstrellas and RestaEstrellas each spend 4, and
    /// ResetEstrella refills it to 54.
    /// </summary>
    public int toqueEstrellas = 50;
    public int checkPor = 1;
    /// <summary>
    /// Starts at 10 for each ten-level block and drops by one for each life lost; it is graded into
    /// a medal at each checkpoint.
    /// </summary>
    public int porcentaje = 10;
    int valorMedalla;

    public static VistaJuego vistaJuegoIns; 

    /// <summary>
    /// Awake runs before Start, so the first checkpoint is seeded from SaveNivel when none has been
    /// saved yet.
    /// </summary>
    void Awake() {
        if (PlayerPrefs.GetInt("SaveCheckPoint") == 0) {
            PlayerPrefs.SetInt("SaveCheckPoint", PlayerPrefs.GetInt("SaveNivel"));
        }
    }

    // Use this for initialization
    void Start() {
        checkPoint.SetActive(false);
        checkPoint.transform.Find("Estrella").gameObject.SetActive(false);
        checkPoint.transform.Find("Estrella1").gameObject.SetActive(false);
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with 3 lives and
        // block 1.
        if (PlayerPrefs.GetInt("SaveVidas") == 0) {
            PlayerPrefs.SetInt("SaveVidas", 3);
        }
        if(PlayerPrefs.GetInt("SavecheckPor") == 0) {
            PlayerPrefs.SetInt("SavecheckPor", 1);
        }
        checkPor = PlayerPrefs.GetInt("SavecheckPor");
        vida = PlayerPrefs.GetInt("SaveVidas");
        bomba = PlayerPrefs.GetInt("SaveBombas");
        texBomba.text = bomba.ToString();
        nivel = 0;
        texVida.text = vida.ToString();
        texNivel.text = nivel.ToString();
        texEstrella.text = estrellas.ToString();
        estrellasTotal = PlayerPrefs.GetInt("SaveEstrellaTotal");
        vistaJuegoIns = this;
    }

    // Update is called once per frame
    void Update() {

    }

    public void InicioJuego() {
        vida = PlayerPrefs.GetInt("SaveVidas");
        nivel = 0;
        bomba = PlayerPrefs.GetInt("SaveBombas");
        estrellas = 0;
        porcentaje = 10;
        checkPor = 1;
        texVida.text = vida.ToString();
        texNivel.text = nivel.ToString();
        texBomba.text = bomba.ToString();
        texEstrella.text = estrellas.ToString();
        Niveles.nivelesIns.SelecNivelDeBotonPlay();
        AnimacionCorazon();
    }

    public void SumarNivel() {
        nivel++;
        print("nivel"+nivel);
        print("checkPor"+checkPor);
        if(nivel == 10 * checkPor) {
            // For example, losing 0 to 2 lives in the block leaves porcentaje at 8 or more and
            // gives 3; losing 3 to 6 gives 2; losing 7 or more gives 1. The value indexes
            // ImgEstrellas.
            if (porcentaje < 4) {
                valorMedalla = 1;
            } else if (porcentaje < 8) {
                valorMedalla = 2;
            } else if (porcentaje > 7) {
                valorMedalla = 3;
            }

            // The ValorEstrella keys hold the best medal for each block, so the panel with the
            // first star shows only when this medal beats the stored one.
            if (valorMedalla > PlayerPrefs.GetInt("ValorEstrella"+ checkPor)) {
                PlayerPrefs.SetInt("ValorEstrella" + checkPor, valorMedalla);
                checkPoint.SetActive(true);
                checkPoint.transform.Find("Estrella").gameObject.SetActive(true);
                checkPoint.transform.Find("Estrella").GetComponent<Image>().sprite = CheckPointMenu.instancia.ImgEstrellas[valorMedalla];
            }
            porcentaje = 10;
            PlayerPrefs.SetInt("SaveNivel",nivel);
            checkPor++;
            // SaveNivel was just set to nivel, so this holds when nivel reaches or passes the
            // saved checkpoint. It then records the new checkpoint and the next block, and shows
            // the medal on the second star instead of the first.
            if (PlayerPrefs.GetInt("SaveNivel") >= PlayerPrefs.GetInt("SaveCheckPoint")) {
                PlayerPrefs.SetInt("SaveCheckPoint", nivel);
                PlayerPrefs.SetInt("SavecheckPor", checkPor);
                if (!checkPoint.activeSelf) {
                    checkPoint.SetActive(true);
                }else {
                    checkPoint.transform.Find("Estrella").gameObject.SetActive(false);
                }
                
                checkPoint.transform.Find("Estrella1").gameObject.SetActive(true);
                checkPoint.transform.Find("Estrella1").GetComponent<Image>().sprite = CheckPointMenu.instancia.ImgEstrellas[valorMedalla];
            }
            // The sound plays only if one of the branches above showed the panel.
            if (PlayerPrefs.GetInt("SaveFx") == 0 && checkPoint.activeSelf) {
                checkPoint.GetComponent<AudioSource>().Play();
            }
           
            StartCoroutine(RetardoCheckPoint());
        }

        if (nivel > PlayerPrefs.GetInt("SaveMejorNivel")) {
            PlayerPrefs.SetInt("SaveMejorNivel", nivel);
        }
        // Stars earned on the level are added to the saved total before they are cleared for the
        // next level.
        estrellasTotal += estrellas;
        estrellas = 0;
        AudioAndFx.audioAndFxIns.AudioJuego();
        PlayerPrefs.SetInt("SaveEstrellaTotal", estrellasTotal);
        texNivel.text = nivel.ToString();
        Niveles.nivelesIns.ReiniciaNivel();
        EscenaColor.instancia.CambioColor();
    }

    IEnumerator RetardoCheckPoint() {
        yield return new WaitForSeconds(2f);
        checkPoint.SetActive(false);
        checkPoint.transform.Find("Estrella").gameObject.SetActive(false);
        checkPoint.transform.Find("Estrella1").gameObject.SetActive(false);
    }

    public void VidaMenos() {
        vida--;
        porcentaje--;
        // The HUD and a flying heart copy update only while vida is not negative, so hits after 0
        // change only the fields.
        if (vida >= 0) {
            texVida.text = vida.ToString();
            GameObject corazonHijo = Instantiate(corazon,corazon.transform.position ,corazon.transform.rotation);
            corazonHijo.transform.SetParent(transform);
            corazonHijo.transform.localScale = new Vector3(0.4995805f,0.4995805f,0.4995805f);
            corazonHijo.transform.localPosition = vidaAni.transform.localPosition;
          
            AnimacionCorazon();
        }
        if (vida == 0) {
           
            StartCoroutine(RetardoFinJuego());//Genera un falso finJuego para que se ejecute las animaciones.
        }
    }

    IEnumerator RetardoFinJuego() {
        yield return new WaitForSeconds(3f);
        GameManager.gameManagerInstancia.GameOvers();
    }

    public void VidaMas() {
        vida++;
        texVida.text = vida.ToString();
        AnimacionCorazon();
    }

    public void BombaMas() {
        bomba++;
        texBomba.text = bomba.ToString();
    }

    public void BombaMenos() {
        bomba--;
        texBomba.text = bomba.ToString();
        Instantiate(bombaIns,new Vector3(texBomba.transform.position.x, 
            texBomba.transform.position.y - 1.5f, 0), bombaIns.transform.rotation);
        
    }

    public void AnimacionCorazon( ) {
        vidaAni.SetInteger("Peligro", vida);
    }

    public void Continuar() {
        vida = 2;
        texVida.text = vida.ToString();
        AnimacionCorazon();
        Niveles.nivelesIns.ReiniciaNivel();
    }

    public void ContinuarInicio() {
        // checkPoint is set to true first, so the branch below always loads nivel from SaveNivel.
        PlayGame.playGameIns.checkPoint = true;
        vida = PlayerPrefs.GetInt("SaveVidas");
        texVida.text = vida.ToString();
        if (PlayGame.playGameIns.checkPoint) {
            nivel = PlayerPrefs.GetInt("SaveNivel");
        } else {
            nivel = vistaJuegoIns.nivel;
        }
        texNivel.text = nivel.ToString();
        // The next checkpoint follows the level continued from, as SumarNivel and SelecCheckPoint
        // keep them; the run before may have left checkPor at another block.
        checkPor = nivel / 10 + 1;
        bomba = PlayerPrefs.GetInt("SaveBombas");
        texBomba.text = bomba.ToString();
        AnimacionCorazon();
        Niveles.nivelesIns.ReiniciaNivel();
    }

    /// <summary>
    /// Each call spends 4 from toqueEstrellas. For example, starting from 50, twelve calls add 48
    /// stars. The thirteenth takes the budget to -2, adds nothing and opens the floor through
    /// PlayerGana.
    /// </summary>
    public void SumaEstrellas() {
        toqueEstrellas -= 4;
        if(toqueEstrellas > 0) {
            estrellas += 4;
            texEstrella.text = estrellas.ToString();
        }
        if (toqueEstrellas <= 0) {
            PlayerGana.playerGanaIns.estrellaOn = false;
            PlayerGana.playerGanaIns.AbreSuelo();
        }   
       
    }

    /// <summary>
    /// Spends 4 like SumaEstrellas but adds no stars and clamps at 0, so it never opens the floor
    /// itself.
    /// </summary>
    public void RestaEstrellas() {
        toqueEstrellas -= 4;
        if(toqueEstrellas < 0) {
            toqueEstrellas = 0;
        }
        if (PlayerPrefs.GetInt("SaveFx") == 0) {
            GetComponent<AudioSource>().Play();
        }
    }

    public void ResetEstrella() {
        // For example, starting from 54, thirteen SumaEstrellas calls add 52 stars before the
        // fourteenth reaches -2 and opens the floor.
        toqueEstrellas = 54;
    }
}
