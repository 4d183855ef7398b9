/*
 * Works like a plain door into the capsule room, and on the first trip also shows the first-visit
 * capsule message.
 */
using UnityEngine;

public class scrPortaCapsula : MonoBehaviour
{
    private bool atDoor;

    public GameObject portaDeSaída;
    public GameObject player;

    public scrJogador scriptJogador;
    public scrMissões scriptMissões;
    public int salaDestino;

    void Update()
    {
        if (atDoor == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            player.transform.position = new Vector2(portaDeSaída.transform.position.x, portaDeSaída.transform.position.y + 0.12f);
            scriptJogador.qualSalaPlayer = salaDestino;
            // EntrouSalaDeCapsulasPrimeiraVez sets playerViuAsCapsulas, so this fires on the first
            // entry only; the lab door checks that same flag first.
            if (scriptMissões.playerViuAsCapsulas == false)
            { 
                scriptMissões.EntrouSalaDeCapsulasPrimeiraVez();
            }

            
        }
    }
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            atDoor = true;
        }
    }

    void OnTriggerExit2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            atDoor = false;
        }
    }
}
