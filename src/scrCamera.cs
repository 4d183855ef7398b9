/*
 * Moves the camera after the player each LateUpdate, so the player has already moved that frame,
 * and holds its horizontal position inside the room the player is in. The room number comes from
 * scrJogador.qualSalaPlayer, which the stair scripts change, and each room in the switch maps to a
 * pair of x limits. When the player reaches or passes a limit, the camera stops at that limit and
 * the darkness overlay for a held camera replaces the one for a free camera. The vertical position
 * follows the player in every branch.
 */
using UnityEngine;

public class scrCamera : MonoBehaviour
{
    public GameObject Player;
    public scrJogador scriptJogador;
    public bool travaCamera;
    private float limiteEsquerda;
    private float limiteDireita; 
    private float posicaoX;
    private float posicaoY;
    private float posicaoZ;
    public bool limite;
    public float ajusteVertical;
    public float ajusteHorizontal;
    public GameObject escuridaoCameraSolta;
    public GameObject escuridaoCameraPresa;
    /// <summary>
    /// Room in which the camera was last held at a limit; it starts at 11, the same room scrJogador
    /// starts in.
    /// </summary>
    int qualSalaTravou = 11;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void LateUpdate()
    {
        posicaoX = Player.transform.position.x; //Ajustes na camera
        posicaoY = Player.transform.position.y + ajusteVertical; //Ajustes na camera
        // Depth is kept from the camera's own position and is never taken from the player.
        posicaoZ = transform.position.z; 

        // Rooms without a case keep travaCamera from the previous frame. Example: in room 22 with
        // the player at x 20, the camera stops at 19.32, and with the player at x 10 it follows to
        // 10.
        switch (scriptJogador.qualSalaPlayer) //Switch para saber em qual sala o player está, e de acordo com isso, a posição se ajusta para travar a camera
        {
            case 21:
                travaCamera = TravaNosLimitesHorizontais(-19.96f, -15.25f);
                break;
            case 22:
                travaCamera = TravaNosLimitesHorizontais(3.08f, 19.32f);
                break;
            case 23:
                travaCamera = TravaNosLimitesHorizontais(37.64f, 42.36f);
                break;
            case 24:
                travaCamera = TravaNosLimitesHorizontais(60.68f, 65.4f);
                break;
            case 31:
                travaCamera = TravaNosLimitesHorizontais(-19.96f, -15.25f);
                break;
            case 32:
                travaCamera = TravaNosLimitesHorizontais(3.08f, 19.32f);
                break;
            case 33:
                travaCamera = TravaNosLimitesHorizontais(37.64f, 42.36f);
                break;
            case 34:
                travaCamera = TravaNosLimitesHorizontais(60.68f, 65.4f);
                break;
            case 11:
                travaCamera = TravaNosLimitesHorizontais(3.08f, 7.8f);
                break;
            case 12:
                travaCamera = TravaNosLimitesHorizontais(37.64f, 42.36f);
                break;
            case 13:
                travaCamera = TravaNosLimitesHorizontais(60.68f, 65.4f);
                break;
            case 41:
                travaCamera = TravaNosLimitesHorizontais(3.08f, 19.32f);
                break;
            case 42:
                travaCamera = TravaNosLimitesHorizontais(37.64f, 53.88f);
                break;
        }
        
        // Leaving the room where the camera was held releases it at once, and this covers moves
        // into a room that has no case above.
        if (qualSalaTravou != scriptJogador.qualSalaPlayer) //Caso o player esteja em uma sala diferente da travada, ele destrava as duas
        {
            travaCamera = false;
            transform.position = new Vector3(posicaoX, posicaoY, posicaoZ);
        }

        if (travaCamera == false)
        {
            transform.position = new Vector3(posicaoX, posicaoY, posicaoZ);
        }
        else
        {
            // While held, x stays where TravaNosLimitesHorizontais put it, and only the height
            // follows the player.
            transform.position = new Vector3(transform.position.x, posicaoY, posicaoZ);
        }
    }

    /// <summary>
    /// Returns true when the player is at or beyond either edge, after snapping the camera x to
    /// that edge and recording the current room as held. Otherwise it returns false, leaves the
    /// camera where it is and shows the free-camera overlay. The parameters hide the fields of the
    /// same names.
    /// </summary>
    bool TravaNosLimitesHorizontais(float limiteEsquerda, float limiteDireita)
    {
        bool estouNaSala = false;
        if (Player.transform.position.x >= limiteDireita)
        {
            transform.position = new Vector3(limiteDireita, transform.position.y, transform.position.z);
            estouNaSala = true;
            qualSalaTravou = scriptJogador.qualSalaPlayer;
            escuridaoCameraPresa.SetActive(true);
            escuridaoCameraSolta.SetActive(false);
        }
        else if (Player.transform.position.x <= limiteEsquerda)
        {
            transform.position = new Vector3(limiteEsquerda, transform.position.y, transform.position.z);
            estouNaSala = true;
            qualSalaTravou = scriptJogador.qualSalaPlayer;
            escuridaoCameraPresa.SetActive(true);
            escuridaoCameraSolta.SetActive(false);
        }
        else
        {
            escuridaoCameraPresa.SetActive(false);
            escuridaoCameraSolta.SetActive(true);
        }
        return estouNaSala;
    }

}
