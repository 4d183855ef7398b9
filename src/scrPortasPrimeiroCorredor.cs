/*
 * Lets the player use a door by pressing Up inside its trigger. The trigger callbacks set atDoor
 * while the player overlaps it. Update then either moves the player to the exit door and records
 * the destination room, or, while the capsules mission flag is false, calls the missions script
 * instead.
 */
using UnityEngine;

public class scrPortasPrimeiroCorredor : MonoBehaviour
{
    bool atDoor = false;

    public GameObject portaDeSaída;
    public GameObject player;
    public scrJogador scriptJogador;
    public scrMissões scriptMissões;
    public int salaDestino;

    // Update is called once per frame
    void Update()
    {
        if (atDoor == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (scriptMissões.playerViuAsCapsulas == true)
            {
                // Places the player 0.12 units above the exit door's position. Assigning a Vector2
                // to the position sets z to 0.
                player.transform.position = new Vector2(portaDeSaída.transform.position.x, portaDeSaída.transform.position.y + 0.12f);
                scriptJogador.qualSalaPlayer = salaDestino;
            }
            else
            {
                scriptMissões.PrecisoIrParaAsCapsulas();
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
