using UnityEngine;

public class boss_fight : MonoBehaviour {
    boss BossSC;
    public bool battle = false;
	// Use this for initialization
	void Start () {
        this.BossSC = this.GetComponent<boss>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnCollisionEnter(Collision col)
    {
        // Removes itself only for the player once all three flags are set. Any other
        // contact sends Player back to (2.36, 2.36, -6.9).
        if (col.gameObject.name.ToLower() == ("player") && Collectable.one && Collectable.two && Collectable.three)
        {
            Destroy(this.gameObject);
        }
        else
        {
            GameObject.Find("Player").transform.position=new Vector3(2.36f,2.36f,-6.9f);
        }
    }
}
