using UnityEngine;

/// <summary>
/// Hit area of the monster; touching the player hides the player object and raises playerIsDead for
/// others to read.
/// </summary>
public class scrAttackMonstro : MonoBehaviour
{
    public bool playerIsDead;
    GameObject monstro;
    // Start is called before the first frame update
    void Start()
    {
        monstro = GameObject.FindWithTag("Monstro"); //Pega o objeto do monstro com a tag "Monstro"
        // Copies the monster's scale so the hit area faces the same way when the monster is
        // flipped by a negative x scale.
        transform.localScale = monstro.transform.localScale; //Faz com que o scale desse objeto seja igual ao do pai
    }

    void OnTriggerEnter2D(Collider2D quem)
    {
        if (quem.gameObject.tag == "Player")
        {
            // The player is deactivated, not destroyed, so references to it stay valid.
            quem.gameObject.SetActive(false);
            playerIsDead = true;
        }
    }
}
