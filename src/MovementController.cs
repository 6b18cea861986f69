/*
 * Holds the world-space edges of the camera view and the laser and bomb prefabs as static state
 * shared by every script. init must run before the getters are used; until then the edges read 0
 * and the prefabs null. SpaceshipController.Start supplies the edges.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MovementController
{
    [NonSerialized]
    public static float topmost;
    [NonSerialized]
    public static float bottommost;
    [NonSerialized]
    public static float leftmost;
    [NonSerialized]
    public static float rightmost;
    [NonSerialized]
    public static Rigidbody friendlylaser;
    [NonSerialized]
    public static Rigidbody enemylaser;
    [NonSerialized]
    public static Rigidbody enemybomb;

    public static void init(float topmost, float bottommost, float leftmost, float rightmost)
    {
        MovementController.topmost = topmost;
        MovementController.bottommost = bottommost;
        MovementController.leftmost = leftmost;
        MovementController.rightmost = rightmost;
        // Resources.Load looks these names up under a Resources folder and returns null when
        // nothing of that type matches.
        friendlylaser = (Rigidbody) Resources.Load("FriendlyLaser", typeof(Rigidbody));
        enemylaser = (Rigidbody) Resources.Load("EnemyLaser", typeof(Rigidbody));
        enemybomb = (Rigidbody) Resources.Load("Bomb", typeof(Rigidbody));
    }

    public static float Topmost()
    {
        return topmost;
    }

    public static float Bottommost()
    {
        return bottommost;
    }

    public static float Leftmost()
    {
        return leftmost;
    }

    public static float Rightmost()
    {
        return rightmost;
    }

    public static Rigidbody Friendlylaser()
    {
        return friendlylaser;
    }

    public static Rigidbody Enemylaser()
    {
        return enemylaser;
    }

    public static Rigidbody Enemybomb()
    {
        return enemybomb;
    }
}
