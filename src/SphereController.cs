/*
 * Each frame pins this object to the mouse, 5 units in front of the camera, and limits the
 * vertical speed of the Sphere-tagged body.
 */
using UnityEngine;
using System;

[Serializable]
public class SphereController : MonoBehaviour
{
    public Vector3 velocity1;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float x = UnityEngine.Input.mousePosition.x;
        float y = UnityEngine.Input.mousePosition.y;
        velocity1 = UnityEngine.GameObject.FindGameObjectWithTag("Sphere").rigidbody.velocity;
        // Speeds above 20 or below -20 are set to 19 or -19; exactly 20 stays.
        if (!(velocity1.y <= 20))
        {
            velocity1.y = 19;
        }
        if (!(velocity1.y >= -20))
        {
            velocity1.y = -19;
        }
        UnityEngine.GameObject.FindGameObjectWithTag("Sphere").rigidbody.velocity = velocity1;
        this.transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(x, y, 5));
    }
}
