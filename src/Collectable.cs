/*
 * Floating pickups that bob and spin; when the player touches one, Shooter calls Push, which runs
 * the scripted event chosen by collectableIndex. Events spawn zombies, set barrier door dst
 * targets, raise Fight.countcol that lower checks, and set the static flags one, two and three
 * that boss_fight checks, shared by every pickup instance.
 */
using System;
using UnityEngine;

public class Collectable : MonoBehaviour {
    public int collectableIndex;
    public static bool one = false;
    public static bool two = false;
    public static bool three = false;
    bool up = true;
    float t = 1;
    public static int countcol = 0;
	// Use this for initialization
	void Start () {
		
	}
    public bool getOne()
    {
        return one;
    }
    public bool getTwo()
    {
        return two;
    }
    /// <summary>
    /// Indexed by collectableIndex. Entries 0, 1 and 2 set one, two and three; entries 0 and 2
    /// bump Fight.countcol, entry 1 bumps it through Fight.Add.
    /// </summary>
    System.Action[] collectableActions = new System.Action[]
    {
        () => {
            
            Instantiate(Resources.Load("Zombie"),new Vector3(-22.5f, .3f, -11.93f), Quaternion.identity);
            Instantiate(Resources.Load("Zombie"), new Vector3(-3.23f, 5.603f, 6.72f), Quaternion.identity);
            Fight.countcol++;
            one = true;
            
        },
        () =>
        {
            GameObject.Find("BarrierDoor").GetComponent<BarrierDoor>().dst = 1.55f;
            GameObject.Find("Floor").GetComponent<Fight>().Add();
            GameObject zombie = (GameObject)Instantiate(Resources.Load("Zombie"), new Vector3(-1f, 1.5f, 17.24f), Quaternion.identity);
            // Runs from ZombieAnimation.Die, sliding the same door down to -1.05 when this zombie
            // dies.
            zombie.GetComponent<ZombieAnimation>().onDead = () => {
                GameObject.Find("BarrierDoor").GetComponent<BarrierDoor>().dst = -1.05f;
            };
            two = true;
        },
        () =>
        {
            GameObject.Find("BarrierDoor2").GetComponent<BarrierDoor>().dst = -4.5f;
            Fight.countcol++;
            three = true;

        }
    };
	// Update is called once per frame
	void Update ()
    {
        t -= Time.deltaTime;
        this.transform.Translate(new Vector3(0, 0, up ? .2f *Time.deltaTime : -0.2f* Time.deltaTime));
        // Each second of t flips up, so the pickup moves 0.2 units along local Z and back, a
        // two-second cycle.
        if (t <= 0)
        {
            up = !up;
            t = 1;
            
        }
        this.transform.Rotate(new Vector3(0, 0, 50 * Time.deltaTime));
	}

    public void Push()
    {
        // An index outside 0 to 2 throws IndexOutOfRangeException; the action runs before Shooter
        // destroys the pickup.
        collectableActions[collectableIndex]();
    }
}
