using UnityEngine;

/// <summary>
/// Checkpoint position. corZ is stored but respawns only use X and Y.
/// </summary>
public class CoordenadasCheckpoint
{
    public float corX;
    public float corY;
    public float corZ;
}

/// <summary>
/// Player controller. It handles walking, lane hops, death and respawn at the checkpoint,
/// checkpoint saving, and dialogue zones.
/// </summary>
public class prueba : MonoBehaviour
{
    public float speed; //velocidad de movimiento del player
    public float jumpf; //fuera de vuelta de avanzada
    private bool isPlayerOnImportante; //verificar que el prota este en la pieza importante 
    private bool isPlayerOncoleccionable; // verificar que el prota este en pieza coleccionable
    private bool isPlayerOnTutorialMOV; //verificar que el prota este en la zona de tutorial
    private bool isPlayerOnTutorialHablar; //verificar que el prota tenga activado el dialogo
    public TextMesh txtDialogos;
    //variable de sprite individuales del player
    public Sprite sprIdle;
    public Sprite sprWalking;
    //coordenadas del checkpoint *
    public CoordenadasCheckpoint coordenadasCheckpoint;

    //variable sprite recibida
    protected SpriteRenderer sprRenderer;
    // Start is called before the first frame update
    void Start()
    {
        //asignacion de sprite sprRenderer hacia SpriteRenderer recibida
        sprRenderer = GetComponent<SpriteRenderer>();

        // The checkpoint starts at the spawn position, so a death before any save zone returns the
        // player to where they started.
        coordenadasCheckpoint = new CoordenadasCheckpoint();
        coordenadasCheckpoint.corX = transform.position.x;
        coordenadasCheckpoint.corY = transform.position.y;
        coordenadasCheckpoint.corZ = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //asignacion de sprite por defecto
        sprRenderer.sprite = sprIdle;

        // mover izquierda
        if (Input.GetKey(KeyCode.A))
        {
            // Movement is speed units per frame, with no deltaTime, so walking pace depends on
            // frame rate. A is checked before D, so holding both moves left.
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
            // flipX is false when facing left and true when facing right, so the base sprite art
            // must face left.
            sprRenderer.flipX = false; //mover en el mismo sentido que sucede en el juego
            sprRenderer.sprite = sprWalking;
        }
        // mover derecha
        else if (Input.GetKey(KeyCode.D))
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
            sprRenderer.flipX = true; //mover en el mismo sentido que sucede en el juego
            sprRenderer.sprite = sprWalking;
        }
        //mover hacia arriba en y
        if (Input.GetKeyDown(KeyCode.W))
        {
            // GetKeyDown gives one hop of jumpf units per press, not continuous motion. W takes
            // priority over S in the same frame.
            transform.position = new Vector3(transform.position.x, transform.position.y + jumpf, transform.position.z);
        }
        //mover hacia abajo en y
        else if (Input.GetKeyDown(KeyCode.S))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - jumpf, transform.position.z);
        }
        // The dialogue flags stay true while the player remains inside a zone. Space then replaces
        // the entry text with a reply.
        if (isPlayerOnImportante)
        {
            //se esta intersectando
            Debug.Log("se siguen intersectando");
            //opcion de dialogo
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Debug.Log("y además, el avatar quiere contestar");
                txtDialogos.text = "Ahhhhh!! Nooooo!!!";
            }
        }
        if (isPlayerOncoleccionable)
        {
            //se esta intersectando
            Debug.Log("se siguen intersectando");
            //opcion de dialogo
            if (Input.GetKeyDown(KeyCode.Space))
            {
            Debug.Log("y además, el avatar quiere contestar");
            txtDialogos.text = "parece que buscas algo.¿No será ésta pieza? ";
            }
        }
        if (isPlayerOnTutorialMOV)
        {
            //se esta intersectando
            Debug.Log("se siguen intersectando");
            //opcion de dialogo
            if (Input.GetKeyDown(KeyCode.Space))
            {
                Debug.Log("y además, el avatar quiere contestar");
                txtDialogos.text = "Chico listo  ya viste que onda";
            }
        }
        if (isPlayerOnTutorialHablar)
        {
            //opcion de dialogo
            if (Input.GetKeyDown(KeyCode.Space))
            {
                txtDialogos.text = "Bien Hecho";
            }
        }
    }
    //el collider detecta en caso de perder
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "enemy") // enemigo con el player 
        {
            Debug.Log("muere");
            // Respawn uses the two-argument Vector3, so z becomes 0 whatever the player's current
            // z is.
            transform.position = new Vector3(coordenadasCheckpoint.corX, coordenadasCheckpoint.corY);
        }
        if (collision.tag == "save") //area de guardado
        {
            Debug.Log("estas a salvo");
            // Touching a save zone overwrites the checkpoint with the player's current position.
            // Only the most recent save is kept.
            coordenadasCheckpoint.corX = transform.position.x;
            coordenadasCheckpoint.corY = transform.position.y;
            coordenadasCheckpoint.corZ = 0;
        }
        if (collision.tag == "Deadzone") //area sin regreso
        {
            Debug.Log("Me morí..... :\'(");
            transform.position = new Vector3(coordenadasCheckpoint.corX, coordenadasCheckpoint.corY);
        }
        if (collision.tag == "wall enemy") //paredes con enemigo y el player 
        {
            Debug.Log("el enemigo te salto cuando estabas desprevenido");
            transform.position = new Vector3(coordenadasCheckpoint.corX, coordenadasCheckpoint.corY);
        }
        if (collision.tag == "spider") //enemigo araña y el player
        {
            Debug.Log("la araña te secuestro");
            transform.position = new Vector3(coordenadasCheckpoint.corX, coordenadasCheckpoint.corY);
        }

        // edificios que reaccionaran cuando el player este sobre estos
        if (collision.tag == "importante")
        {

            // The checks are separate ifs, not else-ifs. Every tag that matches is handled, and a
            // later match overwrites txtDialogos.
            Debug.Log("se están intersectando");
            txtDialogos.text = "Te encontré reparadorzzz!!";
            isPlayerOnImportante = true;

        }
        if (collision.tag == "coleccionable")
        {
            Debug.Log("se están intersectando");
            txtDialogos.text = " Te encontraste con alguien extraño";
            isPlayerOncoleccionable = true;
        }
        if (collision.tag == "TutorialMOV")
        {
            Debug.Log("se están intersectando");
            txtDialogos.text = "Bienvenido! Muevete con las teclas W,A,S,D,";
            isPlayerOnTutorialMOV = true;
        }
        if (collision.tag == "TutorialHablar")
        {
            txtDialogos.text = "Para interactuar presiona la barra espaciadora.";
            isPlayerOnTutorialHablar = true;
        }
    }
    /// <summary>
    /// Leaving any dialogue zone clears the text. This happens even if the player is still inside
    /// another zone, whose flag stays true.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "importante")
        {
            txtDialogos.text = "";
            isPlayerOnImportante = false;

        }
        if (collision.tag == "coleccionable")
        {
            Debug.Log("ya no se están intersectando");
            txtDialogos.text = "";
            isPlayerOncoleccionable = false;
        }
        if (collision.tag == "TutorialMOV")
        {
            txtDialogos.text = "";
            isPlayerOnTutorialMOV = false;
        }
        if (collision.tag == "TutorialHablar")
        {
            txtDialogos.text = "";
            isPlayerOnTutorialHablar = false;
        }
    }
}
