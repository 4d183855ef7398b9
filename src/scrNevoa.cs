/*
 * Bobs this object up and down between limiteBaixo and limiteCima while the player's room number
 * is 41, and otherwise parks it at a fixed position at the top limit.
 */
using UnityEngine;

public class scrNevoa : MonoBehaviour
{
    public scrJogador scriptJogador;
    private float direcao = 1;
    public float velocidade = 10;
    public float limiteCima = -24;
    public float limiteBaixo = -26;
    void Update()
    {
        if (scriptJogador.qualSalaPlayer == 41)
        {
            // Direction flips only at a limit, so at velocidade 10 it crosses the default 2-unit
            // gap in about 0.2 s each way.
            if (transform.position.y <= limiteBaixo)
            {
                direcao = 1;
            }
            else if (transform.position.y >= limiteCima)
            {
                direcao = -1;
            }
            transform.position = new Vector2(transform.position.x, transform.position.y + velocidade * direcao * Time.deltaTime);
        }
        else
        {
            transform.position = new Vector2(4.1574f, limiteCima);
        }
    }
}
