/*
 * Toggles a pause screen with the Return key, swapping the main camera for the pause camera,
 * hiding the game UI and stopping time.
 */
using UnityEngine;

public class scrPause : MonoBehaviour
{
    public bool jogoPausado = false;
    public GameObject telaPause;
    public GameObject mainCamera, cameraPause;
    public GameObject imagemPause;
    public GameObject telaUI;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return) == true)
        {
            if(jogoPausado == false)
            {
                cameraPause.SetActive(true);
                mainCamera.SetActive(false);
                imagemPause.SetActive(true);
                telaPause.SetActive(true);
                telaUI.SetActive(false);
                // Update keeps running at timeScale 0, so Return is still read and can unpause,
                // while FixedUpdate and deltaTime-based movement stop.
                Time.timeScale = 0;
            }
            else
            {
                cameraPause.SetActive(false);
                mainCamera.SetActive(true);
                imagemPause.SetActive(false);
                telaPause.SetActive(false);
                telaUI.SetActive(true);
                Time.timeScale = 1;
            }
            // Flipped after the branch, so the branch always sees the state from before this
            // press.
            jogoPausado = !jogoPausado;
        }
    }
}
