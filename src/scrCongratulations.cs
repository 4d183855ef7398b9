/*
 * Shows or hides the victory screen. Congratulations() reads jogoEncerrado, so callers must set
 * that flag first. When it is true, the method swaps the main camera and UI for the end screen,
 * sets the animator's "ganhou" flag and pauses time; when it is false, it restores play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scrCongratulations : MonoBehaviour
{
    public GameObject telaGameOver;
    public GameObject mainCamera;
    public GameObject cameraGameOver;
    public GameObject imagemGameOver;
    public GameObject telaUI;
    public Animator animGameOver;
    public bool jogoEncerrado = false;
    void Awake()
    {
        mainCamera.SetActive(true);
        imagemGameOver.SetActive(false);
        telaGameOver.SetActive(false);
        telaUI.SetActive(true);
        cameraGameOver.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        // Return loads the scene at build index 1. The time scale is global and would stay 0 after
        // the load, so it is set back to 1 here.
        if (jogoEncerrado && Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene(1, LoadSceneMode.Single);
             Time.timeScale = 1;
            jogoEncerrado = false;
        }
    }
      public void Congratulations() //Manipula a tela de Parabéns
    {
        if (jogoEncerrado)
        {
            animGameOver.SetBool("ganhou", true);
            mainCamera.SetActive(false);
            imagemGameOver.SetActive(true);
            telaGameOver.SetActive(true);
            telaUI.SetActive(false);
            cameraGameOver.SetActive(true);
            Time.timeScale = 0;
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
