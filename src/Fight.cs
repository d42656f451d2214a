using UnityEngine;

public class Fight : MonoBehaviour {
    public static int countcol = 0;
	// Use this for initialization
	void Start () {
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
