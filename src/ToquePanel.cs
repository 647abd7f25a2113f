/*
 * Handles a click on the panel during play. When this panel and LanzaBolas both allow touching, it
 * waits 0.2 seconds and then resets the LanzaBolas position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToquePanel : MonoBehaviour {

    public bool tocarOn;
    public static ToquePanel toquePanelIns;
    

    void Start() {
        toquePanelIns = this;
        tocarOn = false;
    }

    void Update() {
       
    }

    private void OnMouseDown() {
        if (GameManager.gameManagerInstancia.currentGameState == GameManager.GameState.playGame &&
            tocarOn && LanzaBolas.lanzaBolasIns.tocarOnOff && LanzaBolas.lanzaBolasIns.tocar) {
            StartCoroutine(RetardoToque());
        }
    }

    IEnumerator RetardoToque() {
            yield return new WaitForSeconds(0.2f);
        // A TocarOff call during the delay cancels the reset, but tocarOn is set back to true
        // afterward either way.
        if (tocarOn) {
            LanzaBolas.lanzaBolasIns.ResetPosicion();
        }
        tocarOn = true;
      
       
    }

    public void TocarOn() {
        tocarOn = true;
    }

    public void TocarOff() {
        tocarOn = false;
    }
}
