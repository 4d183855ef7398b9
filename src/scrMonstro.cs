using UnityEngine;

/// <summary>
/// Monster that chases the player inside the same room, otherwise patrols and heads for a grate in
/// its room, and spawns attack hit areas from animation events.
/// </summary>
public class scrMonstro : MonoBehaviour
{
    [Header("Jogador")]
    public GameObject Player;
    public scrJogador scriptJogador;
    [Header("Colliders de Ataque")]
    public GameObject AttackFrame5Collider;
    public GameObject AttackFrame6Collider;
    public GameObject AttackFrame7Collider;
    [Header("Estados Do Monstro")]
    public bool atacando;
    public bool olhandoDireita;
    public bool stunnado;
    public bool podeAtacar;
    public bool achouGrade;
    public bool estaVendoPlayer;
    float velocidadeAtual;
    public GameObject[] grades;
    [Header("PontosRange")]
    public Transform pontoInicioVisao;
    public Transform pontoFimVisao;
    public Transform pontoInicioAtaque;
    public Transform pontoFimAtaque;
    Animator monstroAnim;
    public bool movimentoBloqueado = true;
    public bool mesmaSalaDoPlayer = true;
    Rigidbody2D rigidbodyMonstro;
    public LayerMask camadaPlayer;
    [Header("Ajuste Fino")]
    public float velocidadeMaxima = 300f; //Se o monstro não vir o player
    public float velocidadeSalaPlayer = 50f; //Se o monstro estiver na mesma sala que o player
    public scrGameOver scriptGameOver;
    public int qualSalaMonstro;
    float eixoX = 1;
    public float tempoDecorrido = 0;
    public float timerMonstro = 2f;
    int indiceGrades;
    int indiceGradeEncontrada;
    bool naoViraPorra = true;
    float rangeAttack;
    float rangeVisao;

    // Start is called before the first frame update
    void Start()
    {
        monstroAnim = GetComponent<Animator>();
        rigidbodyMonstro = GetComponent<Rigidbody2D>();
        monstroAnim.SetTrigger("MonsterEnter");
        // Ranges are measured only along x from the marker points at start, so moving the markers
        // later has no effect.
        rangeAttack = Mathf.Abs(pontoInicioAtaque.position.x - pontoFimAtaque.position.x);
        rangeVisao = Mathf.Abs(pontoInicioVisao.position.x - pontoFimVisao.position.x);
    }
    private void FixedUpdate()
    {
        if (movimentoBloqueado == false)
        {
            MovimentaMonstro();
        }
    }
    // Update is called once per frame
    void Update()
    {
        Debug.DrawLine(pontoInicioAtaque.position, pontoFimAtaque.position, Color.red);
        Debug.DrawLine(pontoInicioVisao.position, pontoFimVisao.position, Color.green);
        // A disabled player is treated as dead and triggers game over every frame.
        if (Player.activeInHierarchy)
        {
            //Se o monstro e o player estão na mesma sala, vai até o player
            if (scriptJogador.qualSalaPlayer == qualSalaMonstro)
            {
                mesmaSalaDoPlayer = true;
                //Anda na direção do player SE ela estiver dentro do alcance da visão e o player não está no armario
                if (rangeVisao >= Mathf.Abs(Player.transform.position.x - transform.position.x) && scriptJogador.dentroDoArmario == false)
                {
                    AndaNaDirecaoDoPlayer();
                    velocidadeAtual = velocidadeSalaPlayer;
                }
                //Se o monstro estava andando e bateu numa Parede, inverte a direção SE ele não estiver atacando
                else
                {
                    velocidadeAtual = velocidadeMaxima;
                    Vector2 velocidadeMonstro = rigidbodyMonstro.velocity;
                    // Zero horizontal velocity is read as hitting a wall; naoViraPorra stops this
                    // while movement is blocked, when velocity is zero on purpose.
                    if (velocidadeMonstro.x == 0 && naoViraPorra == false)
                    {
                        eixoX *= -1;
                    }
                }
            }
            //Se não, vai pra sala com a grade que está tapando a janela
            else
            {
                velocidadeAtual = velocidadeMaxima;
                mesmaSalaDoPlayer = false;
                //Se o cara ficar muito tempo na mesma sala enquanto outra com grade está ativa, muda algumas coisas
                //Faz o monstro andar, pra evitar bugs e tal
                //Quando o timer chega, procura a grade
                if (tempoDecorrido < timerMonstro)
                {
                    if (rigidbodyMonstro.velocity.x == 0 && naoViraPorra == false)
                    {
                        eixoX *= -1;
                    }
                    tempoDecorrido += Time.deltaTime;
                }
                else if (achouGrade == false)
                {
                    //Procura a grade
                    ProcuraGrade();
                }
                //Se a grade foi encontrada, na primeira vez que acontecer, vai andar na direção revelada da grade
                else if (achouGrade == true)
                {
                    // Flag is cleared right after using it, so the next frame searches again and
                    // the direction is refreshed.
                    achouGrade = false;
                    eixoX = EncontraDirecaoGrade();
                }
            }
            // Stun is consumed once: it sets the trigger, blocks movement and clears the flag.
            if (stunnado == true)
            {
                StunBehaviour();
                stunnado = false;
            }
            // Flips the sprite when the movement sign disagrees with the facing; zero keeps the
            // current facing.
            if (eixoX < 0 && olhandoDireita == true || eixoX > 0 && olhandoDireita == false)
            {
                Virar();
            }
            //Controla a animação do monstro
            if (eixoX != 0)
            {
                monstroAnim.SetInteger("ParadoAndando", 1);
            }
            else
            {
                monstroAnim.SetInteger("ParadoAndando", 0);
            }
        }
        else
        {
            scriptGameOver.jogoEncerrado = true;
            scriptGameOver.GameOver();
        }
    }
    //Animation Frame = Monstro Ataque - Último Frame - Início da daniflicação naquela área
    public void AttackFrame5()
    {
        // Hit areas spawn at the monster's position and do not follow it; each later frame removes
        // one earlier area by tag.
        Instantiate(AttackFrame5Collider, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
    }
    public void AttackFrame6()
    {
        Instantiate(AttackFrame6Collider, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
        Destroy(GameObject.FindWithTag("AttackFrameMonstro"), 0);
    }
    public void AttackFrame7()
    {
        Instantiate(AttackFrame7Collider, new Vector2(transform.position.x, transform.position.y), Quaternion.identity);
        Destroy(GameObject.FindWithTag("AttackFrameMonstro"), 0);
    }
    public void AttackFrame8()
    {
        Destroy(GameObject.FindWithTag("AttackFrameMonstro"), 0);
    }

    //====================================================

    private void MovimentaMonstro()
    {
        float velX = eixoX * velocidadeAtual;
        // Velocity is scaled by fixedDeltaTime, so 300 gives 300 * 0.02 = 6 units per second at
        // the default step.
        rigidbodyMonstro.velocity = new Vector2(velX * Time.fixedDeltaTime, 0);
    }
    /// <summary>
    /// Returns 1, -1 or 0 for grate to the right, left or same x; indiceGradeEncontrada must be set
    /// by ProcuraGrade first.
    /// </summary>
    public int EncontraDirecaoGrade()
    {
        int direcaoGrade = 0;
        if (grades[indiceGradeEncontrada].transform.position.x > transform.position.x)
        {
            direcaoGrade = 1;
        }
        else if (grades[indiceGradeEncontrada].transform.position.x < transform.position.x)
        {
            direcaoGrade = -1;
        }
        else if (grades[indiceGradeEncontrada].transform.position.x == transform.position.x)
        {
            direcaoGrade = 0;
        }
        return direcaoGrade;
    }
    /// <summary>
    /// Scans every grate; when several share the room the last one wins.
    /// </summary>
    private void ProcuraGrade()
    {
        indiceGrades = 0;
        while (indiceGrades < grades.Length)
        {
            //Se encontrar
            if (grades[indiceGrades].GetComponent<scrGrade>().salaAtual == qualSalaMonstro)
            {
                achouGrade = true;
                indiceGradeEncontrada = indiceGrades;
            }
            indiceGrades++;
        }
    }
    /// <summary>
    /// Pairs with DesbloqueiaMovimento; the monster stays still until EndAttack or an explicit
    /// unblock.
    /// </summary>
    public void BloqueiaMovimento()
    {
        rigidbodyMonstro.velocity = new Vector2(0, 0);
        movimentoBloqueado = true;
        naoViraPorra = true;
    }
    void AndaNaDirecaoDoPlayer()
    {
        if (Player.transform.position.x > transform.position.x)
        {
            eixoX = 1;
            if (Player.transform.position.x - transform.position.x < rangeAttack && atacando == false)
            {
                monstroAnim.SetTrigger("MonsterAttack");
                atacando = true;
            }
        }
        else if (Player.transform.position.x < transform.position.x)
        {
            eixoX = -1;
            if (transform.position.x - Player.transform.position.x < rangeAttack && atacando == false)
            {
                monstroAnim.SetTrigger("MonsterAttack");
                atacando = true;
            }
        }
        else
        {
            eixoX = 0;
        }
    }
    public void DesbloqueiaMovimento()
    {
        movimentoBloqueado = false;
        naoViraPorra = false;
    }
    public void EndAttack()
    {
        atacando = false;
        DesbloqueiaMovimento();
    }

    void GameOver()
    {
        eixoX = 0;
        Debug.Log("Game Over");
    }

    public void StunBehaviour()
    {
        monstroAnim.SetTrigger("Stunnado");
        BloqueiaMovimento();
    }
    public void TrocaDeSala()
    {
        // Index range is 0 to 17, so grades must hold at least 18 entries.
        indiceGrades = Random.Range(0, 18);
        // One unit above the grate so the monster appears over it.
        transform.position = new Vector2(grades[indiceGrades].transform.position.x, grades[indiceGrades].transform.position.y + 1);
        Debug.Log(indiceGrades);
        monstroAnim.SetTrigger("MonsterEnter");
        qualSalaMonstro = grades[indiceGrades].GetComponent<scrGrade>().salaAtual;
    }

    public void Virar()
    {
        olhandoDireita = !olhandoDireita;
        float localScaleX = transform.localScale.x;
        localScaleX *= -1;
        transform.localScale = new Vector3(localScaleX, transform.localScale.y, transform.localScale.z); //inverte escala no eixo X do objeto
    }
}
