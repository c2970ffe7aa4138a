/*
 * Holds one lazily created shared instance of game-wide flags and a stored position; Drag_Item
 * clears a flag here when its item is placed.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;

    public Vector3 Old_Pos;
    public bool Egg1, Egg2, Mix_Anim, Call_Nxt, Blt, Brdr, Crwn, Hair, Flwr, Bket;

    private GameManager()
    {

    }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
