using UnityEngine;

/// <summary>
/// Moves the fog vertically while the player is in room 41, otherwise parks it at a fixed spot.
/// </summary>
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
            // limiteCima is below limiteBaixo, so with y at most -24 it rises and with y at least
            // -26 it falls; between them the first test wins and it keeps rising.
            if (transform.position.y <= limiteCima)
            {
                direcao = 1;
            }
            else if (transform.position.y >= limiteBaixo)
            {
                direcao = -1;
            }
            // Step is per frame, not scaled by deltaTime, so speed depends on frame rate.
            transform.position = new Vector2(transform.position.x, transform.position.y + velocidade * direcao);
        }
        else
        {
            transform.position = new Vector2(4.1574f, limiteCima);
        }
    }
}
