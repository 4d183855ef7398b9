/*
 * While the player, found by tag, stands in this trigger, Up delivers a carried oxygen tank if
 * there is one: it marks the capsule as supplied and clears the tank flag, so the next press takes
 * the other branch. With no tank, Up calls scrMissões.CapsulaFuncionando.
 */
using UnityEngine;

public class scrCápsulaFuncionando : MonoBehaviour
{
    public scrMissões scriptMissoes;
    public scrTanqueOxigenio scriptTanqueOxigenio;
    private bool naCapsula;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            naCapsula = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            naCapsula = false;
        }
    }

    private void Update()
    {
        if (naCapsula && Input.GetKeyDown(KeyCode.UpArrow))
        {
            if(scriptTanqueOxigenio.TanquePickado)
            {
                scriptMissoes.capsulaComOxigenio = true;
                scriptTanqueOxigenio.KillMePls();
                scriptTanqueOxigenio.TanquePickado = false;
            }
            else
            scriptMissoes.CapsulaFuncionando();

        }
    }
}
