/*
 * Draws the menu, game-over and game-passed screens with IMGUI, choosing which by the loaded scene
 * name, and keeps the best score of the session in a static field. The end screens raise
 * highestScore to SpaceshipController.score, and their button resets that score to 0 before
 * returning to Menu, so the next run starts from zero.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class MenuController : MonoBehaviour
{
    public SpaceshipController score;
    /// <summary>
    /// Static and not serialized, so it survives scene loads but starts at 0 in each new session.
    /// </summary>
    [NonSerialized]
    public static int highestScore;
    public GUISkin MenuDesign;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuDesign;
        if (Application.loadedLevelName == "Menu")
        {
            GUI.Label(new Rect(455, 250, 100, 200), RuntimeServices.op_Addition("Highest Score:", highestScore));
            if (GUI.Button(new Rect(400, 300, 200, 20), "Play!"))
            {
                Application.LoadLevel("LevelOne");
            }
        }
        if (Application.loadedLevelName == "GameOverScreen")
        {
            GUI.Label(new Rect(10, 10, 100, 200), "Game over!");
            // Runs on every OnGUI call while the screen is shown; comparing first keeps the higher
            // value, e.g. best 12 and score 9 leaves 12.
            if (SpaceshipController.score > highestScore)
            {
                highestScore = SpaceshipController.score;
            }
            GUI.Label(new Rect(10, 30, 100, 200), RuntimeServices.op_Addition("Score: ", SpaceshipController.score));
            if (GUI.Button(new Rect(10, 60, 150, 150), "Go to Main Menu"))
            {
                SpaceshipController.score = 0;
                Application.LoadLevel("Menu");
            }
        }
        if (Application.loadedLevelName == "GamePassed")
        {
            GUI.Label(new Rect(10, 10, 100, 200), "Well Played!");
            if (SpaceshipController.score > highestScore)
            {
                highestScore = SpaceshipController.score;
            }
            GUI.Label(new Rect(10, 30, 100, 200), RuntimeServices.op_Addition("Score: ", SpaceshipController.score));
            if (GUI.Button(new Rect(10, 60, 150, 150), "Go to Main Menu"))
            {
                SpaceshipController.score = 0;
                Application.LoadLevel("Menu");
            }
        }
    }
}
