/*
 * Moves the object back and forth along x, pausing and turning at trigger markers. Update calls
 * Movement every frame with the direction field: 0 moves toward +x and 1 toward -x. Entering a
 * trigger tagged NodoInicio or Nodo starts a coroutine. The coroutine sets speed to 0, waits
 * timeToWait seconds, sets the new direction and restores speed from otherspeed, so the object
 * stops at each marker before it turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MoveX : MonoBehaviour
{
    public float speed;
    private float otherspeed;
    public float timeToWait;
    private int direction;

    void Start()
    {
        direction = 0;
        // Keeps the Inspector speed, because the coroutines overwrite speed with 0 during the
        // pause.
        otherspeed = speed;
    }
    void Update()
    {
        Movement(direction);
    }
    void Movement(int direction)
    {
        if (direction == 1)
        {
            // Moves speed units per frame, not per second; the two-argument Vector3 also sets z to
            // 0.
            transform.position = new Vector3(transform.position.x - speed, transform.position.y);
        }
        else if (direction == 0)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y);
        }
    }
    IEnumerator ChangeMovementRight()
    {
        speed = 0;
        yield return new WaitForSeconds(timeToWait);
        direction = 0;
        speed = otherspeed;
    }
    IEnumerator ChangeMovementLeft()
    {
        speed = 0;
        yield return new WaitForSeconds(timeToWait);
        direction = 1;
        speed = otherspeed;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NodoInicio")
        {
            StartCoroutine(ChangeMovementLeft());

        }
        else if (collision.gameObject.tag == "Nodo")
        {
            StartCoroutine(ChangeMovementRight());
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NodoInicio")
        {
            StopCoroutine(ChangeMovementLeft());

        }
        else if (collision.gameObject.tag == "Nodo")
        {
            StopCoroutine(ChangeMovementRight());
        }
    }
}
