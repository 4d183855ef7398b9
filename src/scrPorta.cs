/*
 * Moves the assigned player to the exit door when the up arrow is pressed inside this trigger, and
 * records salaDestino as the player's room, which the monster and fog scripts compare against.
 */
using UnityEngine;

public class scrPorta : MonoBehaviour
{
    private bool atDoor;

    public GameObject portaDeSaída;
    public GameObject player;

    public scrJogador scriptJogador;

    public int salaDestino;

    void Update()
    {
        if (atDoor == true && Input.GetKeyDown(KeyCode.UpArrow)) 
        {
            player.transform.position = new Vector2(portaDeSaída.transform.position.x, portaDeSaída.transform.position.y + 0.12f);
            scriptJogador.qualSalaPlayer = salaDestino;
        }
    }
    void OnTriggerEnter2D(Collider2D target)
    {
        // Compares against the one assigned player object rather than a tag.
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
