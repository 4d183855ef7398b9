using UnityEngine;

/// <summary>
/// Short-lived flash hit area that stuns the monster on contact.
/// </summary>
public class scrFlash : MonoBehaviour
{
    GameObject Monstro;
    scrMonstro scriptMonstro;
    public AudioSource somFlash;
    public float tempoDesaparecimentoFlash = 1f;
    void Start()
    {
        Monstro = GameObject.FindWithTag("Monstro"); //Pega o objeto com a tag Monstro e coloca dentro de Monstro
        scriptMonstro = Monstro.GetComponent<scrMonstro>(); //Pega o script do monstro
    }

    void Update()
    {
        // Re-issued each frame, which keeps scheduling destruction tempoDesaparecimentoFlash
        // seconds after that frame.
        Destroy(gameObject, tempoDesaparecimentoFlash); //Faz com que o flash seja destruido após 1 segundo
    }

    void OnTriggerEnter2D(Collider2D quem)
    {
        if (quem.gameObject.tag == "Monstro") //Caso o flash encoste no monstro
        {
            // Only raises the flag; the monster script decides what a stun does.
            scriptMonstro.stunnado = true; //Atordoa o monstro
        }
    }   
}
