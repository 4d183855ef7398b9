/*
 * Runs the main menu: the arrow keys move a cursor between two entries, and E either loads the
 * Main scene or quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scrMenu : MonoBehaviour
{
    public Animator start, options , exit;
    public GameObject Filmadora;
    public bool startsitu, optionssitu, exitsitu;

    int cont = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The cursor stays put while optionssitu is true.
        if (optionssitu == false)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                cont--;
                Debug.Log(cont);
            }
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                cont++;
                Debug.Log(cont);
            }
        }
        if(cont == 1)
        {
            start.SetInteger("Selecionado Start", 1);
            if (Input.GetKeyDown(KeyCode.E))
                {
                    SceneManager.LoadScene("Main");
                }
        }
        if(cont != 1)
        {
            start.SetInteger("Selecionado Start", 0);
        }
        if(cont == 2)
        {
            exit.SetInteger("Selecionado Exit", 1);
            if (Input.GetKeyDown(KeyCode.E))
                {
                    Application.Quit();
                }
        }
        if(cont != 2)
        {
            exit.SetInteger("Selecionado Exit", 0);
        }
        // Wrapping happens after the highlight checks, so on the frame the cursor passes an end
        // neither entry is lit; for example, down from 2 gives 3, both highlights clear, then cont
        // becomes 1 and start lights on the next frame.
        if(cont > 2)
        {
            cont = 1;
        }
        if(cont < 1)
        {
            cont = 2;
        }
    }
}
