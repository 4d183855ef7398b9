/*
 * Handles a stair going down: while the player object itself overlaps the trigger, Down moves it
 * to the exit transform, raised by ajusteVertical. It also sets the player's room number to
 * salaDestino, and scrCamera reads that number to choose its horizontal limits.
 */
using UnityEngine;

public class scrEscada : MonoBehaviour
{
    public bool naEscada;
    public Transform escadaDeSaída;
    public GameObject player;
    public scrJogador scriptJogador;
    public float ajusteVertical;
    public int salaDestino;

    void Update()
    {
        if (naEscada && Input.GetKeyDown(KeyCode.DownArrow))
        {
            player.transform.position = new Vector2(escadaDeSaída.position.x, escadaDeSaída.position.y + ajusteVertical);
            scriptJogador.qualSalaPlayer = salaDestino; //Atualiza a sala do player
        }
    }
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            naEscada = true;
        }
    }
    void OnTriggerExit2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            naEscada = false;
        }
    }
}
