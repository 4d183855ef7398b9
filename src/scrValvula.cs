/*
 * Holds a valve's current and correct numbers, wraps the current one, and resets the animation
 * index.
 */
using UnityEngine;

public class scrValvula : MonoBehaviour
{
    public Animator animValvula;
    public float numeroAtual, numeroCorreto;
    public AudioSource audioValvula, audioValvulaCorreto;

    private void Start()
    {
        animValvula = GetComponent<Animator>();
    }
    private void Update()
    {
        // Checked once per frame, so a value of 6 becomes 0, keeping values within 0 to 5.
        if (numeroAtual > 5)
        {
            numeroAtual = 0;
        }
    }
    public void ParaAnimacao()
    {
        animValvula.SetInteger("indiceAnim", 0);
    }
}
