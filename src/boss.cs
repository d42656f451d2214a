using UnityEngine;

public class boss : MonoBehaviour{
    float spawnTimer = 0;
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        spawnTimer -= Time.deltaTime;
        if (spawnTimer <= 0)
        {
            // Spawns a zombie at (0, -50, 0) every 5 s, the first on the first frame.
            Instantiate(Resources.Load("Zombie"), new Vector3(0, -50f, 0),Quaternion.identity );
            spawnTimer = 5;
        }
	}
}
