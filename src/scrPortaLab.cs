/*
 * Moves the player only once the capsules have been seen, the lab pass has been picked up and the
 * pass machine has unlocked the door; otherwise it shows the help message for the first missing
 * step.
 */
using UnityEngine;

public class scrPortaLab : MonoBehaviour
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
            // Tested from the last step back, so seeing the capsules and holding the pass without
            // using it at the machine gives the use-the-pass message, and not having seen the
            // capsules gives the go-to-capsules message whatever the other flags are.
            if (scriptMissões.playerViuAsCapsulas == true && scriptMissões.pegouPasseLab == true && scriptMissões.destrancouPortaLab == true)
            {
                player.transform.position = new Vector2(portaDeSaída.transform.position.x, portaDeSaída.transform.position.y + 0.12f);
                scriptJogador.qualSalaPlayer = salaDestino;
            }
            else if(scriptMissões.playerViuAsCapsulas == true && scriptMissões.pegouPasseLab == true)
            {
                scriptMissões.PrecisoUsarPasseAntes();
            }
            else if (scriptMissões.playerViuAsCapsulas == true)
            {
                scriptMissões.PrecisoPegarPasse();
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
