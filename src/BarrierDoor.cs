using UnityEngine;

public class BarrierDoor : MonoBehaviour
{
    public float dst = 0;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves 5% of the remaining gap to dst each frame, only along Y.
        this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(this.transform.position.x, dst, this.transform.position.z), 0.05f);
	}
}
