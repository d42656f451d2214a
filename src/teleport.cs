using UnityEngine;

public class teleport : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnCollisionEnter(Collision col)
    {
        // On contact with the player, removes Floor and moves Player to (0, -50, 0), the zombie
        // spawn height.
        if (col.gameObject.name.ToLower() == ("player"))
        {
            Destroy(GameObject.Find("Floor"));
            GameObject.Find("Player").transform.position = new Vector3(0, -50f, 0);
        }
    }
}
