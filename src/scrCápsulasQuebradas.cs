/*
 * Tracks whether the player, found by tag, is inside this capsule's trigger, and calls
 * scrMissões.CapsulaQuebrada on each Up press made inside it.
 */
using UnityEngine;

public class scrCápsulasQuebradas : MonoBehaviour
{
    public scrMissões scriptMissoes;
    private bool naCapsula;

    private void Update()
    {
        if (naCapsula && Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Runs on every press, because nothing here limits it.
            scriptMissoes.CapsulaQuebrada();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            naCapsula = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            naCapsula = false;
        }
    }
}
