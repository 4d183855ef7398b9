/*
 * Drives the player's side of the valve puzzle: the up arrow turns whichever valve the player is
 * touching, the lever checks all three valve counts against their targets, and the generator can
 * be started once every count matches. Trigger callbacks keep one flag per tagged object, and
 * Update reads those flags together with the single key press. The valve counts live on the
 * scrValvula components and are state shared by the valve, lever and generator checks. Separately,
 * standing in smoke drains the player's stamina on each physics step and calls the game-over
 * routine once it reaches zero.
 */
using UnityEngine;

public class scrJogadorInteracaoValvulas : MonoBehaviour
{
    /// <summary>
    /// Holds whether the up arrow went down this frame; it is rewritten at the start of every
    /// Update, so each interaction below reacts to the same single press.
    /// </summary>
    public bool Apertou;
    /// <summary>
    /// Latches when the generator first starts, so the monster is activated and its entry animation
    /// triggered only once.
    /// </summary>
    public bool monstroLigado;
    public scrGerador scriptGerador;
    public scrValvula scriptValvula1;
    public scrValvula scriptValvula2;
    public scrValvula scriptValvula3;
    public scrJogador scriptJogador;
    public scrGameOver scriptGameOver;
    public Animator animacaoLuz1;
    public Animator animacaoLuz2;
    public Animator animacaoLuz3;
    public Animator animValvula1, animValvula2, animValvula3, animMonstro;
    public GameObject Monstro;
    /// <summary>
    /// Set and cleared by the trigger callbacks by tag; each flag is independent, so overlapping
    /// two tagged triggers leaves both true.
    /// </summary>
    public bool colidindoValvula1, colidindoValvula2, colidindoValvula3, colidindoAlavanca, colidindoFumaca, colidindoGerador;



    private void Start()
    {
        // Index 0 is the lights' starting state; the lever later sets 1 for a wrong valve and 2
        // for a correct one.
        animacaoLuz1.SetInteger("indiceAnim", 0);
        animacaoLuz2.SetInteger("indiceAnim", 0);
        animacaoLuz3.SetInteger("indiceAnim", 0);
        scriptJogador = GetComponent<scrJogador>();
    }
    private void FixedUpdate()
    {
        // Drains at velocidadeGastaStamina per second: for example, at 10 per second with a 0.02 s
        // physics step, each step removes 0.2.
        if(colidindoFumaca == true)
        {
            scriptJogador.staminaAtual -= scriptJogador.velocidadeGastaStamina * Time.fixedDeltaTime;
            if (scriptJogador.staminaAtual <= 0)
            {
                scriptGameOver.jogoEncerrado = true;
                scriptGameOver.GameOver();
                Debug.Log("YOU DIED");
            }
        }
    }

    private void Update()
    {
        Apertou = Input.GetKeyDown(KeyCode.UpArrow);
        if (Apertou)
        {
            Debug.Log("aperto mizeraves");
        }
        // Valves only turn while the generator is off; once the generator block below sets
        // LigadoDesligado, these three blocks stop responding.
        if (Apertou && colidindoValvula1 == true && scriptGerador.LigadoDesligado == false)
        {
            animValvula1.SetInteger("indiceAnim", 1);
            // The count only goes up here; scrValvula wraps it back to 0 once it passes 5.
            scriptValvula1.numeroAtual++;
            Debug.Log(scriptValvula1.numeroAtual);
            // A match plays the separate correct sound; any other count plays the ordinary one.
            if (scriptValvula1.numeroAtual == scriptValvula1.numeroCorreto)
            {
                scriptValvula1.audioValvulaCorreto.Play();
            }
            else
            {
                scriptValvula1.audioValvula.Play();
            }
        }
        if (Apertou && colidindoValvula2 == true && scriptGerador.LigadoDesligado == false)
        {
            animValvula2.SetInteger("indiceAnim", 1);
            scriptValvula2.numeroAtual++;
            Debug.Log(scriptValvula2.numeroAtual);
            if (scriptValvula2.numeroAtual == scriptValvula2.numeroCorreto)
            {
                scriptValvula2.audioValvulaCorreto.Play();
            }
            else
            {
                scriptValvula2.audioValvula.Play();
            }
        }
        if (Apertou && colidindoValvula3 == true && scriptGerador.LigadoDesligado == false)
        {
            animValvula3.SetInteger("indiceAnim", 1);
            scriptValvula3.numeroAtual++;
            Debug.Log(scriptValvula3.numeroAtual);
            if (scriptValvula3.numeroAtual == scriptValvula3.numeroCorreto)
            {
                scriptValvula3.audioValvulaCorreto.Play();
            }
            else
            {
                scriptValvula3.audioValvula.Play();
            }
        }
        // Checks all three valves at once: each light shows 2 on a match and 1 otherwise, and
        // keeps that state until the lever is used again.
        if (Apertou && colidindoAlavanca == true)
        {
            Debug.Log("alavancou mizeraves");
            if (scriptValvula1.numeroAtual == scriptValvula1.numeroCorreto)
            {
                animacaoLuz1.SetInteger("indiceAnim", 2);
            }
            else
            {
                animacaoLuz1.SetInteger("indiceAnim", 1);
            }
            if (scriptValvula2.numeroAtual == scriptValvula2.numeroCorreto)
            {
                animacaoLuz2.SetInteger("indiceAnim", 2);
            }
            else
            {
                animacaoLuz2.SetInteger("indiceAnim", 1);
            }
            if (scriptValvula3.numeroAtual == scriptValvula3.numeroCorreto)
            {
                animacaoLuz3.SetInteger("indiceAnim", 2);
            }
            else
            {
                animacaoLuz3.SetInteger("indiceAnim", 1);
            }
            // Only a full match removes the first object tagged Fumaca. Any miss resets all three
            // counts to 0, including the correct ones, so every valve must be turned again; for
            // example, counts 3, 2, 4 against targets 3, 2, 1 light 2, 2, 1 and then all return to
            // 0.
            if(scriptValvula1.numeroAtual == scriptValvula1.numeroCorreto && scriptValvula2.numeroAtual == scriptValvula2.numeroCorreto && scriptValvula3.numeroAtual == scriptValvula3.numeroCorreto)
            {
                Destroy(GameObject.FindWithTag("Fumaca"), 0);
            }
            else
            {
                scriptValvula1.numeroAtual = 0;
                scriptValvula2.numeroAtual = 0;
                scriptValvula3.numeroAtual = 0;
            }   
        }
        // Needs the same three matches as the lever but not the lever itself; setting
        // LigadoDesligado locks the valves, so the counts stay at their correct values afterwards.
        if (colidindoGerador == true && Apertou == true && scriptValvula1.numeroAtual == scriptValvula1.numeroCorreto && scriptValvula2.numeroAtual == scriptValvula2.numeroCorreto && scriptValvula3.numeroAtual == scriptValvula3.numeroCorreto)
        {
            scriptGerador.LigadoDesligado = true;
            if (monstroLigado == false)
            {
                monstroLigado = true;
                Monstro.SetActive(true);
                animMonstro.SetTrigger("MonsterEnter");
            }
        }
    }
    /// <summary>
    /// Enter and exit mirror each other tag by tag, so each flag is true only between its matching
    /// callbacks.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D quem)
    {
        if (quem.gameObject.tag == "Valvula1")
        {
            colidindoValvula1 = true;
        }
        if (quem.gameObject.tag == "Valvula2")
        {
            colidindoValvula2 = true;
        }
        if (quem.gameObject.tag == "Valvula3")
        {
            colidindoValvula3 = true;
        }
        if (quem.gameObject.tag == "Alavanca")
        {
            colidindoAlavanca = true;
        }
        if (quem.gameObject.tag == "Fumaca")
        {
            colidindoFumaca = true;
        }
        if (quem.gameObject.tag == "Gerador")
        {
            colidindoGerador = true;
        }
    }
    public void OnTriggerExit2D(Collider2D quem)
    {
        if (quem.gameObject.tag == "Valvula1")
        {
            colidindoValvula1 = false;
        }
        if (quem.gameObject.tag == "Valvula2")
        {
            colidindoValvula2 = false;
        }
        if (quem.gameObject.tag == "Valvula3")
        {
            colidindoValvula3 = false;
        }
        if (quem.gameObject.tag == "Alavanca")
        {
            colidindoAlavanca = false;
        }
        if (quem.gameObject.tag == "Fumaca")
        {
            colidindoFumaca = false;
        }
        if (quem.gameObject.tag == "Gerador")
        {
            colidindoGerador = false;
        }
    }
}
