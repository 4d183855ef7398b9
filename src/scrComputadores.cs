/*
 * Drives two terminals that are found by trigger tag. At one tagged "pegasenha", Up switches to a
 * second camera and pauses time so the password can be read, and Down returns to the game and
 * records in scrMissões that the password was seen. At one tagged "colocasenha", Up unlocks the
 * capsule only if that record exists.
 */
using UnityEngine;

public class scrComputadores : MonoBehaviour
{
    public bool pegandosenha;
    public bool colocandoasenha;
    public GameObject filmadoraPrincipal;
    public GameObject filmadoraComputadores;
    public GameObject status;
    public scrMissões scriptMissoes;
    void Start()
    {
        
    }
    void Update()
    {
        if (colocandoasenha && Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (scriptMissoes.playerViuSenha)
            {
                scriptMissoes.SenhaFoiDigitada();
                scriptMissoes.capsulaDesbloqueada = true;
            }
            else
                scriptMissoes.NaoSeiSenha();
        }

        if (pegandosenha && Input.GetKeyDown(KeyCode.UpArrow))
        {
            filmadoraPrincipal.SetActive(false);
            status.SetActive(false);
            filmadoraComputadores.SetActive(true);
            filmadoraComputadores.transform.position = new Vector3(-4.9f, 15.6f, -10);
            // Update still runs at a time scale of zero, so the Down arrow check below still sees
            // the key while paused.
            Time.timeScale = 0f;
            
        }

        // Requiring the computer camera to be active keeps Down from doing anything unless Up was
        // pressed here first.
        if (pegandosenha && filmadoraComputadores.activeSelf && Input.GetKeyDown(KeyCode.DownArrow))
        {
            filmadoraPrincipal.SetActive(true);
            status.SetActive(true);
            filmadoraComputadores.SetActive(false);
            Time.timeScale = 1f;
            scriptMissoes.playerViuSenha = true;
            scriptMissoes.AgoraSeiSenha();
        }
    }

    private void OnTriggerEnter2D(Collider2D senha)
    {
        if (senha.gameObject.tag == "pegasenha")
        {
            pegandosenha = true;
        }
        if (senha.gameObject.tag == "colocasenha")
        {
            colocandoasenha = true;
        }
    }
    
    private void OnTriggerExit2D(Collider2D senha)
    {
        if (senha.gameObject.tag == "pegasenha")
        {
            pegandosenha = false;
        }
        if (senha.gameObject.tag == "colocasenha")
        {
            colocandoasenha = false;
        }
    }
}
