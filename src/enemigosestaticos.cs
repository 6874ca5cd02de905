/*
 * Cycles the object's sprite through four timed phases. fase holds the current phase and
 * cronometer adds up Time.deltaTime. When the total passes that phase's TiempoFase value, the
 * phase advances, the timer resets to 0 and the next sprite is shown. Phase 4 wraps back to 1 and
 * spr1.
 */
using UnityEngine;

public class enemigosestaticos : MonoBehaviour
{
    public int fase = 1;
    public float cronometer;
    public float TiempoFase1 = 1;
    public float TiempoFase2 = 1.5f;
    public float TiempoFase3 = 2;
    public float TiempoFase4 = 1;
     public Sprite spr1;
    public Sprite spr2;
    public Sprite spr3;
    public Sprite spr4;
    protected SpriteRenderer sprRenderer;

    void Start()
    {
      sprRenderer = GetComponent<SpriteRenderer>();
       // Until phase 1 ends, the renderer keeps its starting sprite; spr1 is assigned only when
       // phase 4 wraps around.
       fase = 1;
       cronometer = 0;
    }

    // Update is called once per frame
    void Update()
    {
       if (fase == 1){
           cronometer = cronometer + Time.deltaTime;
           // The test is strict, so with TiempoFase1 = 1 the switch happens on the first frame
           // past one second; the reset drops any overshoot.
           if (cronometer > TiempoFase1){
            fase =2;
            cronometer = 0;
            sprRenderer.sprite = spr2;

           }
       }
        else if (fase == 2)
        {
            cronometer = cronometer + Time.deltaTime;
            if (cronometer > TiempoFase2){
                fase =3;
                cronometer = 0;
                sprRenderer.sprite = spr3;

            }
        }
        else if (fase == 3)
        {
            cronometer = cronometer + Time.deltaTime;
            if (cronometer > TiempoFase3){
                fase =4;
                cronometer = 0;
                sprRenderer.sprite = spr4;

            }
        }
        else if (fase == 4)
        {
            cronometer = cronometer + Time.deltaTime;
            if (cronometer > TiempoFase4){
                fase =1;
                cronometer = 0;
                sprRenderer.sprite = spr1;

            }
        }
    }
}
