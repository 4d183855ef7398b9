/*
 * Toggles a password view when the player presses Up at a computer trigger, but only once the
 * missions script reports the password was seen. Otherwise it calls NaoSeiSenha. The trigger
 * callbacks keep atComputer true while the player overlaps it.
 */
using UnityEngine;

public class scrSenha : MonoBehaviour
{
    bool atComputer = false;
    public GameObject player;
    public GameObject canvas;
    public scrJogador playercode;
    public scrMonstro monstercode;
    bool activateCam = false;
    public GameObject camStandard, camPassword;
    public scrMissões scriptMissoes;

    // Update is called once per frame
    void Update()
    {
       if (atComputer == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            if(scriptMissoes.playerViuSenha == true)
            {
                // Each press flips the cameras, the player lock and the monster block together.
                // Because they are toggled rather than set, they stay paired only if nothing else
                // changes them in between.
                activateCam = !activateCam;
                camPassword.SetActive(activateCam);
                camStandard.SetActive(!activateCam);
                playercode.travaPlayer = !playercode.travaPlayer;
                // Zeroing the velocity on both entry and exit keeps the player from sliding while
                // locked.
                playercode.rigidbodyPlayer.velocity = new Vector2(0f, 0f);
                monstercode.movimentoBloqueado = !monstercode.movimentoBloqueado;
                
            }
            else
            {
                scriptMissoes.NaoSeiSenha();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            atComputer = true;
        }
    }

    void OnTriggerExit2D(Collider2D target)
    {
        if (target.gameObject == player)
        {
            atComputer = false;
        }
    }
}
