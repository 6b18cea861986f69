/*
 * Player ship: reads input to fire and move, keeps itself inside the screen edges minus a margin,
 * and shows score and lives. Its Start resets lives and fills MovementController's bounds, which
 * the lasers then use for their own off-screen checks.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SpaceshipController : MonoBehaviour
{
    public float movementspeed;
    public float buffer;
    [NonSerialized]
    public static int score;
    [NonSerialized]
    public static int lives;

    public virtual void Start()
    {
        lives = 3;
        // Projects screen points at depth 0 into world space: the top-left gives the top y, the
        // origin gives the bottom y and left x, and the bottom-right gives the right x.
        MovementController.init(Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y, Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x, Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Instantiate(MovementController.Friendlylaser(), this.transform.position, this.transform.rotation);
        }
        // Translate works in local space, so the Vertical axis drives local right and the
        // Horizontal axis local down; the screen directions follow from the ship's rotation.
        this.transform.Translate(Vector3.right * Input.GetAxis("Vertical") * movementspeed * Time.deltaTime);
        this.transform.Translate(Vector3.down * Input.GetAxis("Horizontal") * movementspeed * Time.deltaTime);
        // Each axis is clamped on its own, inset by buffer: with Leftmost -8 and buffer 0.5, x is
        // held at no less than -7.5.
        if (this.transform.position.x < MovementController.Leftmost() + buffer)
        {
            Vector3 position = this.transform.position;
            position.x = MovementController.Leftmost() + buffer;
            this.transform.position = position;
        }
        if (this.transform.position.x > MovementController.Rightmost() - buffer)
        {
            Vector3 position = this.transform.position;
            position.x = MovementController.Rightmost() - buffer;
            this.transform.position = position;
        }
        if (this.transform.position.y > MovementController.Topmost() - buffer)
        {
            Vector3 position = this.transform.position;
            position.y = MovementController.Topmost() - buffer;
            this.transform.position = position;
        }
        if (this.transform.position.y < MovementController.Bottommost() + buffer)
        {
            Vector3 position = this.transform.position;
            position.y = MovementController.Bottommost() + buffer;
            this.transform.position = position;
        }
    }

    public virtual void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 100, 100), RuntimeServices.op_Addition("Score: ", score));
        GUI.Label(new Rect(10, 30, 100, 100), RuntimeServices.op_Addition("Lives: ", lives));
    }
}
