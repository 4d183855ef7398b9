/*
 * Turns a battery pickup into one more flash charge: touching the player deactivates it,
 * increments contadorFlash and shows the count, so for example 2 becomes "3x".
 */
using UnityEngine;
using UnityEngine.UI;

public class scrPegarPilhas : MonoBehaviour
{
    public scrJogador scriptJogador;
    public Text textContaPilha;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            
            gameObject.SetActive(false);
            scriptJogador.contadorFlash ++;
            textContaPilha.text = scriptJogador.contadorFlash + "x";
        }
    }
}
