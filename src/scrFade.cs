/*
 * Fades textoAjuda between cores[0] and cores[1]. fadeIn and fadeOut reset the shared
 * taxaTransicao to 0 and then repeat escurece or clarear. Each call lerps the color by
 * taxaTransicao and adds 0.05, until the value reaches 1 and the repetition is cancelled.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrFade : MonoBehaviour
{
    public GameObject telaCanvas;
    public Text textoAjuda;
    public Color[] cores;
    private float taxaTransicao;

    void Start()
    {
    } 
    public void escurece()
    {
        if (taxaTransicao >= 1)
        {
            CancelInvoke("escurece");
        }
        textoAjuda.color = Color.Lerp(cores[0], cores[1], taxaTransicao);
        taxaTransicao += 0.05f;
    }

    public void clarear()
    {
        if (taxaTransicao >= 1)
        {
            CancelInvoke("clarear");
        }
        textoAjuda.color = Color.Lerp(cores[1], cores[0], taxaTransicao);
        taxaTransicao += 0.05f;
    }

    public void fadeIn()
    {
        taxaTransicao = 0f;
        telaCanvas.SetActive(true);
        // At 0.02 s per step, the roughly 20 steps take about 0.4 s; fadeOut's 0.05 s steps take
        // about 1 s.
        InvokeRepeating("escurece", 0f, 0.02f);
    }
    public void fadeOut()
    {
        taxaTransicao = 0f;
        InvokeRepeating("clarear", 0f, 0.05f);
    }
    
    void Update()
    {
        
    }
}
