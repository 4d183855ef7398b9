using UnityEngine;

/// <summary>
/// Generator: while on it keeps the capsule powered and plays its sound only when the player is in
/// room 41.
/// </summary>
public class scrGerador : MonoBehaviour
{
    public bool LigadoDesligado;
    public AudioSource audioGerador;
    public GameObject Jogador;
    public scrJogador scriptJogador;
    public scrMissões scriptMissoes;
    void Start()
    {
        // Finds the player by tag, so exactly one object tagged Player must exist at start.
        Jogador = GameObject.FindWithTag("Player"); //Pega o objeto com a tag Player
        audioGerador = GetComponent<AudioSource>(); //Pega o componente de audioSource
        scriptJogador = Jogador.GetComponent<scrJogador>(); //Pega o script do Jogador
    }

    void Update()
    {
        if (LigadoDesligado == true)
        {
            // Set every frame while on; nothing here clears it if the generator is later turned
            // off.
            scriptMissoes.capsulaComEnergia = true; //Muda o estado da variável booleana do scrMissões

            if (scriptJogador.qualSalaPlayer == 41)
            {
                // Enabling the AudioSource restarts a Play On Awake clip, which is why sound is
                // gated by enabling rather than Play.
                audioGerador.enabled = true; //Ativa o audio
            }
            else
            {
                audioGerador.enabled = false; //Desativa o audio
            }
        }
        else
        {
            audioGerador.enabled = false; //Desativa o audio
        }
    }
}
