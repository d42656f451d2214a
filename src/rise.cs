using UnityEngine;

public class rise : MonoBehaviour
{

    /// <summary>
    /// Targets for Diamond1 to Diamond3 in OnCollisionEnter; they differ only in Z.
    /// </summary>
    Vector3 diamond1 = new Vector3(-3.8f, -59.3f, -10.8f);
    Vector3 diamond2 = new Vector3(-3.8f, -59.3f, -8.86f);
    Vector3 diamond3 = new Vector3(-3.8f, -59.3f, -6.8599997f);
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Jumps straight to a fixed position rather than moving gradually.
    /// </summary>
    public void uper()
    {
        this.transform.position =new Vector3(-4.07f, -49f ,-8.67f) ;
    }
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name ==("Player"))
        {
            GameObject.Find("Diamond1").transform.position = diamond1;
            GameObject.Find("Diamond2").transform.position = diamond2;
            GameObject.Find("Diamond3").transform.position = diamond3;
        }
        
    }
}
