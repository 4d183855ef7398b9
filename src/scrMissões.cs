/*
 * Manages the on-screen help text that guides the player through the escape steps, and ends the
 * game with the congratulations screen once the capsule is ready. Each message method passes its
 * text through TrocaTextoDeAjuda, which clears the label, calls fadeIn and restarts the timer;
 * Update then calls fadeOut after tempoAtéSumir seconds. The mission flags here are read and set
 * by the door, machine and trigger scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrMissões : MonoBehaviour
{
    private float timer;
    private scrFade scriptFade;
    private scrCongratulations scriptCongratulations;
    public bool playerViuAsCapsulas, playerViuSenha, playerPegouCracha;
    public bool capsulaComOxigenio, capsulaComEnergia, capsulaDesbloqueada;
    public bool pegouPasseLab, destrancouPortaLab;
    public float tempoAtéSumir;
    public Text textoAjuda;
    /// <summary>
    /// True while a message is showing and the timer is counting; it starts true so that the
    /// opening message from Start also fades out.
    /// </summary>
    private bool textoNaTela = true;
    // Start is called before the first frame update
    void Start()
    {
        scriptFade = GetComponent<scrFade>();
        scriptCongratulations = GetComponent<scrCongratulations>();
        scriptFade.fadeIn();
        textoAjuda.text = "Preciso sair dessa sala, não posso ficar aqui para sempre e parece que não há mais barulhos do lado de fora";
    }

    // Update is called once per frame
    void Update()
    {
        // For example, with tempoAtéSumir at 5, fadeOut is called once about 5 s after the last
        // message, and the timer then stops until a new message arrives.
        if (textoNaTela)
        {
            timer += Time.deltaTime;
            if (timer >= tempoAtéSumir)
            {
                scriptFade.fadeOut();
                textoNaTela = false;
                timer = 0;
            }
        }
    }

    public void PrecisoIrParaAsCapsulas()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Eu tenho que ir até as cápsulas de exploração, elas ficam no nível mais baixo!");
    }

    public void EntrouSalaDeCapsulasPrimeiraVez()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Posso usar uma dessas cápsulas para fugir daqui!");
        playerViuAsCapsulas = true;
    }

    public void CapsulaQuebrada()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Esta cápsula está muito danificada para eu utilizar!");
    }

    public void CapsulaFuncionando()
    {
        // Checked from most to least complete, so the message names the first missing step. With
        // energy and oxygen but no unlock, the player is told the capsule is locked; without
        // energy, only the energy message appears, whatever the other flags are.
        if(capsulaComEnergia && capsulaDesbloqueada && capsulaComOxigenio)
        {
            scriptCongratulations.jogoEncerrado = true;
            scriptCongratulations.Congratulations();
        }
        else if(capsulaComEnergia && capsulaDesbloqueada)
        {
            textoAjuda.text = TrocaTextoDeAjuda("Falta oxigenio");
        }
        else if (capsulaComEnergia)
        {
            textoAjuda.text = TrocaTextoDeAjuda("A capsula está bloqueada! Preciso digitar o código de liberação!");
        }
        else
        {
            textoAjuda.text = TrocaTextoDeAjuda("A cápsula está sem energia! Preciso ligar o gerador.");
        }
    }

    public void FumacaParecePerigosa()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Essa fumaça me parece perigosa/ O gerador está após esta fumaça");
    }

    public void NaoSeiSenha()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Não sei o código.");
    }

    public void PrecisoPegarPasse()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Preciso Pegar Passe");
    }

    public void PrecisoUsarPasseAntes()
    {
       textoAjuda.text = TrocaTextoDeAjuda("Preciso Usar o Passe");
    }

    public void AgoraSeiSenha()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Agora sei a senha");
    }

    public void SenhaFoiDigitada()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Digitei a senha");
    }

    public void FaltaOxigenio()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Preciso encontrar um tanque de oxigenio");
    }

    public void PrecisoLevarCapsula()
    {
        textoAjuda.text = TrocaTextoDeAjuda("Preciso levar isso para a capsula xD!");
    }

    public void LimpaTexto()
    {
        textoAjuda.text = string.Empty;
        scriptFade.fadeIn();
        timer = 0f;
    }

    /// <summary>
    /// The caller assigns the returned string after LimpaTexto has emptied the label, so the new
    /// text replaces it once the fade and timer are reset.
    /// </summary>
    private string TrocaTextoDeAjuda(string textoDeAjuda)
    {
        textoNaTela = true;
        LimpaTexto();
        return textoDeAjuda;
    }
}
