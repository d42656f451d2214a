using UnityEngine;

public class DoorOpen : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Opens BarrierDoor3 once the scene zombie "Zombie (12)" dies.
        GameObject.Find("Zombie (12)").GetComponent<ZombieAnimation>().onDead = () =>
        {
            GameObject.Find("BarrierDoor3").GetComponent<BarrierDoor>().dst = -2.5f;
        };
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
