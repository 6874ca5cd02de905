/*
 * Moves the object up and down along y, pausing and turning at trigger markers and swapping its
 * sprite to match. direction 0 moves up and 1 moves down, by speed each frame. Entering NodoInicio
 * starts ChangeMovementDown and entering Nodo starts ChangeMovementUP. Each coroutine sets speed
 * to 0, waits timeToWait seconds, sets direction, restores speed from otherspeed, then shows
 * sprgodown or sprgoUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spider : MonoBehaviour
{

    public float speed;
    private float otherspeed;
    public float timeToWait;
    private int direction;
    public Sprite sprgodown;
    public Sprite sprgoUp;
    protected SpriteRenderer sprRenderer;
    void Start()
    {
        direction = 0;
        // Keeps the Inspector value, because the coroutines overwrite speed with 0.
        otherspeed = speed;

        sprRenderer = GetComponent<SpriteRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        Movement(direction);



    }
    void Movement(int direction)
    {
        if (direction == 1)
        {
            // The two-argument Vector3 sets z to 0 each frame.
            transform.position = new Vector3(transform.position.x, transform.position.y - speed);
        }
        else if (direction == 0)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + speed);
        }
    }
    IEnumerator ChangeMovementUP()
    {
        speed = 0;
        yield return new WaitForSeconds(timeToWait);
        direction = 0;
        speed = otherspeed;
        // The sprite changes only after the wait, so the old sprite still shows during the pause.
        sprRenderer.sprite = sprgoUp;
    }
    IEnumerator ChangeMovementDown()
    {
        speed = 0;
        yield return new WaitForSeconds(timeToWait);
        direction = 1;
        speed = otherspeed;
        sprRenderer.sprite = sprgodown;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NodoInicio")
        {
            StartCoroutine(ChangeMovementDown());

        }
        else if (collision.gameObject.tag == "Nodo")
        {
            StartCoroutine(ChangeMovementUP());
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "NodoInicio")
        {
            StopCoroutine(ChangeMovementDown());

        }
        else if (collision.gameObject.tag == "Nodo")
        {
            StopCoroutine(ChangeMovementUP());
        }
    }
}
