/*
 * Shows or hides the defeat screen the same way scrCongratulations does, but sets the animator's
 * "ganhou" flag to false. GameOver() reads jogoEncerrado, so the flag must be set before the call.
 * Return then loads build index 1 and sets the time scale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scrGameOver : MonoBehaviour
{
    public GameObject telaGameOver;
    public GameObject mainCamera;
    public GameObject cameraGameOver;
    public GameObject imagemGameOver;
    public GameObject telaUI;
    public Animator animGameOver;
    public bool jogoEncerrado = false;

    /// <summary>
    /// Puts the scene in its play state before any call to GameOver, with the end screen and its
    /// camera hidden.
    /// </summary>
    void Awake()
    {
        mainCamera.SetActive(true);
        imagemGameOver.SetActive(false);
        telaGameOver.SetActive(false);
        telaUI.SetActive(true);
        cameraGameOver.SetActive(false);
    }

    void Update()
    {
        
        if (jogoEncerrado && Input.GetKeyDown(KeyCode.Return)) 
        {
            SceneManager.LoadScene(1, LoadSceneMode.Single);
            Time.timeScale = 1;
            jogoEncerrado = false;
        }
    }
    public void GameOver() //Manipula a tela de Game Over
    {
        if (jogoEncerrado)
        {
            mainCamera.SetActive(false);
            imagemGameOver.SetActive(true);
            telaGameOver.SetActive(true);
            telaUI.SetActive(false);
            cameraGameOver.SetActive(true);
            Time.timeScale = 0;
            animGameOver.SetBool("ganhou", false);
        }
        else
        {
            mainCamera.SetActive(true);
            imagemGameOver.SetActive(false);
            telaGameOver.SetActive(false);
            telaUI.SetActive(true);
            cameraGameOver.SetActive(false);
            Time.timeScale = 1;
        }         
    }
}
