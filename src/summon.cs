using System;
using UnityEngine;

public class summon : MonoBehaviour {
    public float t=3;
	// Use this for initialization
	void Start () {
    }

	// Update is called once per frame
	void Update () {
        t -= Time.deltaTime;
        if (t <= 0)
        {
            // Every 3 s spawns a zombie at y -50, with x in -16..-1 and z in -12..-1 (the int
            // range excludes the max).
            GameObject.Instantiate(Resources.Load("Zombie"), new Vector3(UnityEngine.Random.Range(-16, 0), -50, UnityEngine.Random.Range(-12, 0)), Quaternion.identity);
            t = 3;
        }
	}
}
