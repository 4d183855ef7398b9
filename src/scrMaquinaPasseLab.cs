using UnityEngine;

public class scrMaquinaPasseLab : MonoBehaviour
{
    Animator animMaquinaPasseLab;

    public scrMissões scriptMissoes;

    // Start is called before the first frame update
    void Start()
    {
        animMaquinaPasseLab = GetComponent<Animator>();
    }
    /// <summary>
    /// Uses the lab pass only while the player stands in the trigger; GetKeyDown inside a physics
    /// callback can miss presses between physics steps.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) == true && scriptMissoes.pegouPasseLab == true)
        {
                scriptMissoes.destrancouPortaLab = true;
                animMaquinaPasseLab.SetBool("UsouPasse", true);
        }
    }
}
