/*
 * While the monster overlaps this trigger outside the player's room and its timer has run out,
 * fires MonsterLeave and sets the timer back to zero. Another trigger then waits until
 * tempoDecorrido reaches timerMonstro again.
 */
using UnityEngine;

public class scrGrade : MonoBehaviour
{
    public int salaAtual;
    public scrMonstro scriptMonstro;
    public Animator animatorMonstro;
    void OnTriggerStay2D(Collider2D quem)
    {
        if (quem.gameObject.CompareTag("Monstro") && scriptMonstro.mesmaSalaDoPlayer == false && scriptMonstro.tempoDecorrido >= scriptMonstro.timerMonstro)
        {
            animatorMonstro.SetTrigger("MonsterLeave");
            scriptMonstro.tempoDecorrido = 0.0f;
        }
    }
}
