using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player movement, stamina-limited sprint, flip, and flash attack with a charge counter and
/// cooldown.
/// </summary>
public class scrJogador : MonoBehaviour
{
    private Animator animatorPlayer;
    public Rigidbody2D rigidbodyPlayer;
    private AudioSource audioAndando;
    [Header("Movimento")]
    public bool olhandoDireita = true;
    public float velocidadeMaxima = 300f;
    public float multiplicadorCorrida = 2f;
    private float aceleracao;
    public float staminaMaxima = 300f;
    /// <summary>
    /// Starts below staminaMaxima; nothing shown here refills it except external scripts adding to
    /// it.
    /// </summary>
    public float staminaAtual = 100f;
    public float velocidadeGastaStamina = 20f;
    public float velocidadeRecuperaStamina = 10f;
    public float eixoX;
    public scrCamera scriptCamera;
    public bool travaPlayer;    
    [Header("Flash")]
    public GameObject colliderFlash;
    public GameObject somFlash;
    public bool usouFlash;
    private float tempoCooldownRestante;
    public float tempoCooldownFlash = 1f;
    public int contadorFlash = 1;
    public bool pegouCracha;
    public Text textoContadorFlash;
    public Slider barraStamina;
    public bool escondida;
    public bool dentroDoArmario = false;
    public bool entrouNoArmario;
    /// <summary>
    /// Starts at 11, the same room the camera assumes at start.
    /// </summary>
    public int qualSalaPlayer = 11; //Variável que saberá em que sala o player se encontra
    public Image fundoEscuridao; //Variável que pega o fundo da lanterna
    void Start() //Chamado apenas no primeiro frame
    {
        animatorPlayer = GetComponent<Animator>(); //Fazendo receber o componente do Animator
        rigidbodyPlayer = GetComponent<Rigidbody2D>(); //Fazendo receber o componente do RigidBody2D
        audioAndando = GetComponent<AudioSource>(); //Fazendo receber o componente do AudioSource
        tempoCooldownRestante = tempoCooldownFlash; //Fazendo com que o tempo seja igual ao tempo de cooldown
        textoContadorFlash.text = contadorFlash + "x"; //Pega o número do contador e faz o X da frente
    }

    void FixedUpdate() //Chamado a cada passo fixo da física
    {
        // Clamp runs before spending, so external refills that overshoot are cut back each physics
        // step.
        if (staminaAtual > staminaMaxima) //Faz com que ele parre de aumentar a barra de corrida caso a stamina esteja cheia
        {
            staminaAtual = staminaMaxima;
        }

        if (eixoX != 0 && travaPlayer == false) //Caso o eixoX seja diferente de 0 e o player NÃO esteja travado
        {
             if (!audioAndando.isPlaying) //Caso o som NÃO esteja tocando
            {
                audioAndando.Play(); //Tocar o som
            }
        }
        else
            if (audioAndando.isPlaying) //Caso o som ESTEJA tocando
        {
            audioAndando.Stop(); //Parar o som
        }

        if (travaPlayer == false) //Caso o player NÃO esteja travado
        {
            // Sprint is allowed while stamina is above 0, so one step can take it slightly
            // negative.
            if (Input.GetKey(KeyCode.LeftShift) && staminaAtual > 0) //Caso ele esteja segurando o shift, com a barra de stamina maior que zero
            {
                animatorPlayer.SetInteger("ParadoAndando", 2); //Ativa a animação de correr
                aceleracao = eixoX * velocidadeMaxima * multiplicadorCorrida; //A aceleração se torna o eixo x multiplicado pela velocidade maxima do multiplicador de corrida
                
                // Stamina is only spent when actually moving; holding Shift still shows the run
                // animation.
                if (eixoX != 0) //Caso o eixoX não seja 0
                {
                // With the defaults 20 per second and 100 stamina, sprinting empties it in about 5
                // s.
                staminaAtual -= Time.fixedDeltaTime * velocidadeGastaStamina; //Chama o delta time e faz com que a stamina atual perca sua velocidade
                barraStamina.value = staminaAtual; //Atualiza a barra de stamina
                }   
            }
            else
            {
                animatorPlayer.SetInteger("ParadoAndando", 1); //Ativa a animação de andar
                aceleracao = eixoX * velocidadeMaxima; //A aceleração se torna o eixo x multiplicado pela velocidade maxima
            } 
            // aceleracao is per-second speed scaled by deltaTime; e.g. 300 × 2 × 0.02 gives 12
            // units/s horizontally. Vertical velocity is kept so gravity still applies.
            rigidbodyPlayer.velocity = new Vector2(aceleracao * Time.deltaTime, rigidbodyPlayer.velocity.y); //Move o player de acordo com a aceleração e o tempo atual
        }   
    }

    void Update() //Chamado a cada frame
    {
        eixoX = Input.GetAxisRaw("Horizontal"); //Eixo X: Teclas configuradas

        if (Time.timeScale > 0) //Só controla o flash com o jogo rodando (fora da pausa)
        {
            ControladorFlash(); //Chama o controlador de flash
        }

        // Inside a cabinet the player must not flip, or the hidden sprite and darkness would face
        // the wrong way on exit.
        if (dentroDoArmario == false)
        {
            if (eixoX < 0 && olhandoDireita) //Caso o personagem esteja olhando para a direita, e apertar para o lado esquerdo, vira
            {
                Virar();
            }
            if (eixoX > 0 && olhandoDireita == false) //Caso o personagem esteja olhando para a esquerda, e apertar para o lado direito, vira
            {
                Virar();
            }
            if (eixoX == 0)
            {
                animatorPlayer.SetInteger("ParadoAndando", 0);
            }
        }
    }

    /// <summary>
    /// Runs from Update while time runs, so a Q press is seen on every frame outside the pause.
    /// </summary>
    public void ControladorFlash() //Faz o controle de quando o flash vai ser usado ou não, e começa o tempo de cooldown
    {
        if (usouFlash) //Caso o usuário tenha usado o Flash
        {
            tempoCooldownRestante -= Time.deltaTime;

            if (tempoCooldownRestante <= 0)
            {
                usouFlash = false;
                tempoCooldownRestante = tempoCooldownFlash;
            }
        }
        else //No caso do player ainda não ter usado o flash, caso ele aperte a tecla Q
        if (Input.GetKeyDown(KeyCode.Q))
        {
            Flash();
        }
    }

    /// <summary>
    /// Without charges the empty-flash animation plays and the cooldown still starts.
    /// </summary>
    void Flash()
    {
        if (contadorFlash >= 1)
            animatorPlayer.SetTrigger("animAttack");
        else
            animatorPlayer.SetTrigger("animAttackSemFlash");
            // Not part of the else; the cooldown always starts regardless of charges.
            usouFlash = true;
    }

    /// <summary>
    /// Called from the attack animation; spends one charge and spawns the hit area 2.11 units ahead
    /// and slightly lower.
    /// </summary>
    void SpawnFlashSprite()
    {
        if (contadorFlash >= 1)
        {
            contadorFlash--;
            textoContadorFlash.text = contadorFlash + "x";
            //Verifica se o player está olhando para a esquerda ou direita, e ajusta a colisão de acordo com isso
            if (olhandoDireita)
            {
            Instantiate(colliderFlash, new Vector2(transform.position.x + 2.11f, transform.position.y - 0.15f), Quaternion.identity);
            }
            else
            {
            // Facing left, the hit area is mirrored by the rotation so it points the same way as
            // the player.
            GameObject flash = Instantiate(colliderFlash, new Vector2(transform.position.x - 2.11f, transform.position.y - 0.15f), Quaternion.Euler(180f, 0f, 180f));
            flash.transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            } 
            SpawnFlashSound();
        }
    }

    void SpawnFlashSound()
    {
    Instantiate(somFlash, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
    }

    public void Virar() //Faz o personagem virar 
    {
        olhandoDireita = !olhandoDireita; //Faz com que a variável receba o valor oposto dela
        transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z); //Faz com que o personagem vire
        // The darkness image copies the player's scale so the light cone flips with the player.
        fundoEscuridao.rectTransform.localScale = transform.localScale;
    }
    /// <summary>
    /// Zeroes velocity as well, since FixedUpdate stops setting it while locked.
    /// </summary>
    public void TravaPlayer()
    {
        rigidbodyPlayer.velocity = new Vector2(0, 0);
        travaPlayer = true;
    }
    public void DestravaPlayer()
    {
        travaPlayer = false;
    }
}
