using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cabinet the player hides in with Up and leaves with Down; it can also hold a badge or a flash
/// charge, each handed over once on the first entry.
/// </summary>
public class scrArmário : MonoBehaviour
{
    private bool atCabinet;
    public GameObject player;
    public scrJogador playercode;
    public scrRegeneraStamina scriptRegeneraStamina;
    public scrMonstro scriptMonstro;
    public scrMissões scriptMissoes;
    public Text txtContadorFlash;
    public bool contemCrachaCientista;
    public bool contemCargaFlash;

    private bool activateSprite = true;
    // Update is called once per frame
    void Update()
    {
        // Only a key press while the player's trigger overlaps counts; GetKeyDown fires once per
        // press, so holding Up does not re-enter.
        if (Input.GetKeyDown(KeyCode.UpArrow) && atCabinet) 
        {
            playercode.travaPlayer = true; //Trava o player
            // Velocity is zeroed by hand because disabling the player script stops FixedUpdate
            // from setting it, so a running player would keep sliding.
            playercode.rigidbodyPlayer.velocity = new Vector2(0f, 0f); //Zera a velocidade por si só, para o player não parar de correr quando entrar no armário
            activateSprite = false; //Faz com que o sprite do player suma, para parecer que ele tenha entrado no armário
            player.GetComponent<SpriteRenderer>().enabled = activateSprite; //Acha o sprite do player e faz com que ele suma
            // With the control script disabled its Update no longer reads input, which is why
            // leaving is handled here and not in the player.
            playercode.enabled = false; //Desativa o script de controle do player
            scriptRegeneraStamina.entrouNoArmario = true;
            playercode.dentroDoArmario = true; //Faz com que ele não possa mais virar (Bug fix)
            
            if (contemCrachaCientista)
            {
                playercode.pegouCracha = true;
                scriptMissoes.pegouPasseLab = true; //No script de missões, faz com que pegouPasseLab seja igual a verdadeiro
                // Cleared so re-entering the cabinet cannot grant the badge a second time.
                contemCrachaCientista = false;
            }

            if (contemCargaFlash)
            {
                playercode.contadorFlash += 1; //Faz com que o contador de flashes seja incrementado em +1
                txtContadorFlash.text = playercode.contadorFlash + "x";
                // Cleared so each cabinet gives at most one flash charge; the counter text is
                // rewritten because the player only refreshes it on spend.
                contemCargaFlash = false;
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow) && atCabinet) 
        {
            // Leaving does not restore activateSprite; the renderer is re-enabled directly.
            playercode.travaPlayer = false; //Destrava o player
            player.GetComponent<SpriteRenderer>().enabled = true; //Faz com que o sprite do player apareça novamente
            playercode.enabled = true; //Ativa novamente o script de controle do player
            playercode.dentroDoArmario = false;
            scriptRegeneraStamina.entrouNoArmario = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            atCabinet = true;
        }
    }

    private void OnTriggerExit2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            atCabinet = false;
        }
    }

    /// <summary>
    /// Toggles the control script, so calling it twice returns to the starting state.
    /// </summary>
    private void DesativaControlePlayer()
    {
        if (playercode.enabled)
        {
            playercode.enabled = false;
        }
        else
        playercode.enabled = true;
    }

    /// <summary>
    /// Toggle of the cabinet flag on the stamina script; each call inverts it.
    /// </summary>
    private void ArrumaRegeneracaoStamina()
    {
        if (scriptRegeneraStamina.entrouNoArmario == true)
        {
            scriptRegeneraStamina.entrouNoArmario = false; //Faz com que ele pare de correr rapido atravessando a parede
        }
        else
        scriptRegeneraStamina.entrouNoArmario = true; //Faz com que ele pare de correr rapido atravessando a parede
    }
}
