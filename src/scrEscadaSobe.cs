/*
 * Handles a stair going up and works like scrEscada, but uses the Up arrow and only moves the
 * player once scrMissões.playerViuAsCapsulas is true. Before that, each press calls
 * PrecisoIrParaAsCapsulas instead.
 */
using UnityEngine;

public class scrEscadaSobe : MonoBehaviour
{
    public bool naEscada;
    public Transform escadaDeSaída;
    public GameObject player;
    public scrJogador scriptJogador;
    public scrMissões scriptMissoes;
    public float ajusteVertical;
    public int salaDestino;
    
    // Update is called once per frame
    void Update()
    {
        if (naEscada && Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (scriptMissoes.playerViuAsCapsulas == true)
            {
                player.transform.position = new Vector2(escadaDeSaída.position.x, escadaDeSaída.position.y + ajusteVertical);
                // The room number has to change together with the move, because scrCamera and
                // scrGerador read it to know where the player is.
                scriptJogador.qualSalaPlayer = salaDestino;   
            }
            else
            scriptMissoes.PrecisoIrParaAsCapsulas();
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
