/*
 * Plays a celebration in repeated rounds. Each round hides all particles, then alternates clip
 * plays with the activation of particles 0, 1, 3 and 4, using random gaps of 0.1 to 0.3 s. It then
 * waits 0.3 to 0.7 s and moves particulaPosi down. Each round that ends with numero below 5 starts
 * the next round and increments numero. When numero reaches 4, RetardoDestroy starts, which after
 * 3 s calls GameManager's GameOvers and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Congratulation : MonoBehaviour
{
    public GameObject[] particula;
    /// <summary>
    /// Counts restarts from 0; it is never reset, so it bounds how many rounds this object runs.
    /// </summary>
    private int numero;
    public Transform particulaPosi;

    public void ParticulasInicio()
    {
        // Hides every particle so it can fire again in the new round.
        for (int i = 0; i < particula.Length; i++)
        {
            particula[i].SetActive(false);
        }
        StartCoroutine(RetardoAudio());
    }

    IEnumerator RetardoAudio()
    {
        float Aleatorio = Random.Range(0.1f, 0.3f);

        // PlayClipAtPoint creates a temporary source at the world origin, so successive plays can
        // overlap.
        AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, new Vector3(0, 0, 0));
        yield return new WaitForSeconds(Aleatorio);
        particula[0].SetActive(true);

        Aleatorio = Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(Aleatorio);
        AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, new Vector3(0, 0, 0));

        Aleatorio = Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(Aleatorio);
        particula[1].SetActive(true);

        AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, new Vector3(0, 0, 0));

        Aleatorio = Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(Aleatorio);
        particula[3].SetActive(true);

        AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, new Vector3(0, 0, 0));

        Aleatorio = Random.Range(0.1f, 0.3f);
        yield return new WaitForSeconds(Aleatorio);
        particula[4].SetActive(true);

        Aleatorio = Random.Range(0.3f, 0.7f);
        yield return new WaitForSeconds(Aleatorio);

        // Each round zeroes x and z and lowers y by 0.6, so every burst sits below the previous
        // one.
        particulaPosi.localPosition = new Vector3(0, particulaPosi.localPosition.y - 0.6f, 0);

        if (numero < 5)
        {
            ParticulasInicio();
            numero++;
        }
        if (numero == 4)
        {
            DestroyRetardo();
        }
    }

    private void ParticulaExplosion()
    {
        particula[numero].SetActive(true);
    }

    private void DestroyRetardo()
    {
        StartCoroutine(RetardoDestroy());
    }

    IEnumerator RetardoDestroy()
    {
        yield return new WaitForSeconds(3.0f);
        // GameOvers runs before this object is destroyed.
        GameManager.gameManagerInstancia.GameOvers();
        Destroy(gameObject);
    }
}
