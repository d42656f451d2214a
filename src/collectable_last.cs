/*
 * A pickup variant with the same bobbing motion and indexed Push actions as Collectable, but its
 * actions touch no shared counters: index 1 ties its zombie's death to BarrierDoor2, and only
 * index 2 sets its own static three flag.
 */
using System;
using UnityEngine;

public class collectable_last : MonoBehaviour {
    public int collectableIndex;
    public static bool three = false;
    bool up = true;
    float t = 1;
	/// <summary>
	/// Applies one frame's bob and spin step before Update takes over.
	/// </summary>
	void Start () {
        t -= Time.deltaTime;
        this.transform.Translate(new Vector3(0, 0, up ? .2f * Time.deltaTime : -0.2f * Time.deltaTime));
        if (t <= 0)
        {
            up = !up;
            t = 1;

        }
        this.transform.Rotate(new Vector3(0, 0, 50 * Time.deltaTime));
    }
	System.Action[] collectableActions = new System.Action[]
    {
        () => {
            
            Instantiate(Resources.Load("Zombie"),new Vector3(-22.5f, .3f, -11.93f), Quaternion.identity);
            Instantiate(Resources.Load("Zombie"), new Vector3(-3.23f, 5.603f, 6.72f), Quaternion.identity); 
        },
        () =>
        {
            GameObject.Find("BarrierDoor").GetComponent<BarrierDoor>().dst = 1.55f;
            GameObject zombie = (GameObject)Instantiate(Resources.Load("Zombie"), new Vector3(-1f, 1.5f, 17.24f), Quaternion.identity);
            // When this zombie dies BarrierDoor2 moves to -1.05, after the first door was raised
            // to 1.55.
            zombie.GetComponent<ZombieAnimation>().onDead = () => {
                GameObject.Find("BarrierDoor2").GetComponent<BarrierDoor>().dst = -1.05f;
            };
        },
        () =>
        {
            GameObject.Find("BarrierDoor2").GetComponent<BarrierDoor>().dst = -4.5f;
            three = true;

        }
    };
	// Update is called once per frame
	void Update ()
    {
        t -= Time.deltaTime;
        this.transform.Translate(new Vector3(0, 0, up ? .2f *Time.deltaTime : -0.2f* Time.deltaTime));
        if (t <= 0)
        {
            up = !up;
            t = 1;
            
        }
        this.transform.Rotate(new Vector3(0, 0, 50 * Time.deltaTime));
	}

    public void Push()
    {
        // collectableIndex must be 0, 1 or 2, matching the three actions.
        collectableActions[collectableIndex]();
    }
}
