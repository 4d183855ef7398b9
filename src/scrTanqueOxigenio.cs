/*
 * Makes an oxygen tank follow the player. Once TanquePickado is set, the tank copies the player's
 * x and y every frame.
 */
using UnityEngine;

public class scrTanqueOxigenio : MonoBehaviour
{
    public Transform playerTransform;
    public scrJogadorTanqueOxigenio scriptJogadorTanqueOxigenio;
    private Rigidbody2D rigidbodyTanque;
    public bool TanquePickado, TanqueReached;

    // Start is called before the first frame update
    void Start()
    {
        rigidbodyTanque = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (TanquePickado) {

            transform.position = new Vector2(playerTransform.position.x, playerTransform.position.y);
            
        }
        else
        {
            float difY = Mathf.Abs(playerTransform.position.y - transform.position.y);
            // A dropped tank that was already reached snaps back to the player with its velocity
            // cleared once it is more than 10 units apart vertically. For example, a player at y
            // 15 and a tank at y 3 gives 12.
            if(difY > 10 && TanqueReached)
            {
                rigidbodyTanque.velocity = new Vector2(0f, 0f);
               transform.position = new Vector2(playerTransform.position.x, playerTransform.position.y);
            }
        }
    }
    public void KillMePls()
    {
        // The flag is cleared before Destroy, which only takes effect at the end of the frame.
        TanquePickado = false;
        Destroy(this.gameObject);
    }
}
