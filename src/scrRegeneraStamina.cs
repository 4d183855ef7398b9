/*
 * Refills the player's stamina each physics step, writing both the value stored on scrJogador and
 * its bar. entrouNoArmario is public and set elsewhere, and it selects which rule applies.
 */
using UnityEngine;

public class scrRegeneraStamina : MonoBehaviour
{
    private scrJogador scriptJogador;
    public bool entrouNoArmario;

    // Start is called before the first frame update
    void Start()
    {
        scriptJogador = GetComponent<scrJogador>();
    }

    void FixedUpdate()
    {
        // Inside the wardrobe, stamina refills whatever keys are pressed.
        if (entrouNoArmario == true)
        {
            if (scriptJogador.staminaAtual < scriptJogador.staminaMaxima)
            {
                // Each step adds fixedDeltaTime times the rate, for example 0.02 × 5 = 0.1. There
                // is no clamp, so the last step can pass staminaMaxima by up to that amount.
                scriptJogador.staminaAtual += Time.fixedDeltaTime * scriptJogador.velocidadeRecuperaStamina;
                scriptJogador.barraStamina.value = scriptJogador.staminaAtual;
            }
        }
        else if (scriptJogador.staminaAtual < scriptJogador.staminaMaxima && !Input.GetKey(KeyCode.LeftShift))
        {
            scriptJogador.staminaAtual += Time.fixedDeltaTime * scriptJogador.velocidadeRecuperaStamina;
            scriptJogador.barraStamina.value = scriptJogador.staminaAtual;
        }
        else if (scriptJogador.staminaAtual < scriptJogador.staminaMaxima && scriptJogador.eixoX == 0)
        {
            // This is reached only while Left Shift is held, so stamina then refills only when
            // eixoX is 0.
            scriptJogador.staminaAtual += Time.fixedDeltaTime * scriptJogador.velocidadeRecuperaStamina;
            scriptJogador.barraStamina.value = scriptJogador.staminaAtual;
        }
    }
}
