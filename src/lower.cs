using System;
using UnityEngine;

public class lower : MonoBehaviour {
	// Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnCollisionEnter(Collision col)
    {
        // Opens only on player contact while Fight.countcol is exactly 3.
        if (col.gameObject.name.ToLower()==("player") && Fight.countcol == 3)
        {
           Destroy(this.gameObject);
            
        }
    }
}
