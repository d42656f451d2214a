using UnityEngine;

public class Fight : MonoBehaviour {
    public static int countcol = 0;
	// Use this for initialization
	void Start () {
        Vector3 UPP = new Vector3(-7.5f, 0, -7.4f);
        Vector3 DOWN = new Vector3(-7.5f, -5f, -7.4f);
    }
	
	// Update is called once per frame
	void Update () {
        
	}
    /// <summary>
    /// lower.cs opens only when countcol is exactly 3.
    /// </summary>
    public void Add()
    {
        countcol++;
    }
}
