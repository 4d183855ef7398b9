/*
 * Shows the smoke warning the first time the player enters this trigger; Falou stops later entries
 * from repeating it.
 */
using UnityEngine;

public class scrMensagemFumaca : MonoBehaviour
{
    public scrMissões scriptMissoes;
    private bool Falou = false;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player" && Falou == false)
        {
            scriptMissoes.FumacaParecePerigosa();
            Falou = true;
        }
    }
}
