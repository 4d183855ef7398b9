using UnityEngine;

public class scrMaquinaPasseLab : MonoBehaviour
{
    Animator animMaquinaPasseLab;

    public scrMissões scriptMissoes;
    private bool naMaquina;

    // Start is called before the first frame update
    void Start()
    {
        animMaquinaPasseLab = GetComponent<Animator>();
    }
    /// <summary>
    /// Uses the lab pass only while the player stands in the trigger.
    /// </summary>
    void Update()
    {
        if (naMaquina && Input.GetKeyDown(KeyCode.UpArrow) == true && scriptMissoes.pegouPasseLab == true)
        {
                scriptMissoes.destrancouPortaLab = true;
                animMaquinaPasseLab.SetBool("UsouPasse", true);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            naMaquina = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            naMaquina = false;
        }
    }
}
