using UnityEngine;

public class mvoe : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Teleports this object and raises Table through rise.uper.
    /// </summary>
    public void move(Vector3 pos)
    {
        this.transform.position=pos;
        GameObject.Find("Table").GetComponent<rise>().uper();
        

    }
}
