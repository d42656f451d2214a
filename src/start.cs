/*
 * Game state and menu. Start hides every Respawn-tagged object and the Player; the Start playing
 * button switches to PLAYING and reactivates them. IDamagable sets LOST when the player dies,
 * which draws YouLost over the screen.
 */
using System.Collections.Generic;
using UnityEngine;

public enum State
{
    MENU,
    PLAYING,
    WIN,
    LOST
}

public class start : MonoBehaviour
{
    public State gameStatus;
    public Texture YouLost;
    public Texture YouWon;

    /// <summary>
    /// Filled in Start because inactive objects can no longer be found by tag or name, so the list
    /// keeps the references needed to reactivate them.
    /// </summary>
    private List<GameObject> ObjectsToEnable = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Respawn"))
        {
            ObjectsToEnable.Add(zombie);
            zombie.SetActive(false);
        }
        ObjectsToEnable.Add(GameObject.Find("Player"));
        GameObject.Find("Player").SetActive(false);
    }

    void OnGUI()
    {
        switch(gameStatus)
        {
            case State.MENU:
                {
                    // Centred button a fifth of the screen wide; at 1920 wide it spans x 768 to
                    // 1152.
                    if (GUI.Button(new Rect(Screen.width / 2 - (Screen.width / 10), Screen.height / 10, Screen.width / 5, Screen.height / 10), "Start playing"))
                    {
                        gameStatus = State.PLAYING;
                        foreach(GameObject objecttoenable in ObjectsToEnable)
                        {
                            objecttoenable.SetActive(true);
                        }
                    }
                    break;
                }
            case State.WIN:
                {
                    break;
                }
            case State.LOST:
                {
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), YouLost);
                    break;
                }
        }
    }

}
