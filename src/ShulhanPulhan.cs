using UnityEngine;

public class ShulhanPulhan : MonoBehaviour {
    /// <summary>
    /// Set on boss death; SPcol children rise while it is true.
    /// </summary>
    public bool pulhanStarted = false;
	// Use this for initialization
	void Start () {
		
	}
}
