using UnityEngine;

public class Emoji : MonoBehaviour
{
    private Animator animacion;

    // Start is called before the first frame update
    void Start()
    {
        animacion = GetComponent<Animator>();
        Caras();
    }

    /// <summary>
    /// Integer Random.Range excludes the upper bound, so faces 0 to 10 are chosen.
    /// </summary>
    void Caras()
    {
        int caras = Random.Range(0, 11);
        animacion.SetInteger("sprite", caras);
    }
}
