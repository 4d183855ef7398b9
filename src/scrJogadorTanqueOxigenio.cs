/*
 * Lets the player pick up the oxygen tank with the up arrow while touching it and drop it with the
 * down arrow, halving the player's top speed while it is carried.
 */
using UnityEngine;

public class scrJogadorTanqueOxigenio : MonoBehaviour
{
    public scrTanqueOxigenio scriptTanqueOxigenio;
    public scrJogador scriptJogador;
    public scrEscada scriptEscada1;
    public scrEscada scriptEscada2;
    public bool colidindoTanque, carregandoTanque, Apertou, Dropou;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Dropping is ignored while the player is on either ladder, so the down arrow there does
        // not release the tank.
        if(scriptEscada1.naEscada == false && scriptEscada2.naEscada == false)
        {
            Dropou = Input.GetKeyDown(KeyCode.DownArrow);
        }
        else
        {
            Dropou = false;
        }
        Apertou = Input.GetKeyDown(KeyCode.UpArrow);
        if(Apertou && colidindoTanque == true)
        {
            scriptTanqueOxigenio.TanquePickado = true;
        }
        // Runs after the pickup check, so pressing both arrows in one frame leaves the tank down.
        if(Dropou == true && scriptTanqueOxigenio.TanquePickado == true)
        {
            scriptTanqueOxigenio.TanquePickado = false;
        }
        // Speed is rewritten every frame from the carry flag: 87.5 while carrying, 175 otherwise.
        if(scriptTanqueOxigenio.TanquePickado == true)
        {
            scriptJogador.velocidadeMaxima = 87.5f;
        }
        else
        {
            scriptJogador.velocidadeMaxima = 175f;
        }
    }
    public void OnTriggerEnter2D(Collider2D quem)
    {
        if (quem.gameObject.tag == "TanqueOxigenio")
        {
            colidindoTanque = true;
            scriptTanqueOxigenio.TanqueReached = true;
        }
    }
    public void OnTriggerExit2D(Collider2D quem)
    {
        if (quem.gameObject.tag == "TanqueOxigenio")
        {
            colidindoTanque = false;
        }
    }
}
