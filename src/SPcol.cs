/*
 * Raises this child along its local Z at 0.4 units a second while the parent ShulhanPulhan's
 * pulhanStarted flag is set.
 */
using UnityEngine;

public class SPcol : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (!this.transform.parent.GetComponent<ShulhanPulhan>().pulhanStarted)
        {
            return;
        }
        if (this.transform.parent.GetComponent<ShulhanPulhan>().pulhanStarted)
        {
           
            if (this.transform.localPosition.y < 0.75f)
            {


                this.transform.Translate(new Vector3(0, 0, 1) * 0.4f * Time.deltaTime);
            }
        }
       
        // At local Y 0.75 it clears the flag, so fireworks spawn once and later frames return
        // early.
        if(this.transform.localPosition.y >= 0.75f)
        {
            this.transform.parent.GetComponent<ShulhanPulhan>().pulhanStarted = false;
            Instantiate(Resources.Load("Fireworks"), this.transform.position, this.transform.rotation);
        }
	}
}
