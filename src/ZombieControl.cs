using System;
using UnityEngine;

public class ZombieControl : MonoBehaviour
{

    public float SPEED = 0.9f;
    float cooldown = 2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Cooldown starts at 2, so the first hit lands at least 2 s after spawn.
        if(cooldown >= 0)
        {
            cooldown -= Time.deltaTime;
        }
        // Within 2 units the zombie attacks every 2 s for 10 to 29 damage. Within 25 units it
        // chases. Beyond that, or once the player is gone, it stays put.
        if (GameObject.Find("Player") == null)
        {
            return;
        }
        if (Vector3.Distance(GameObject.Find("Player").transform.position, this.transform.position) < 2)
        {
            if(cooldown <= 0)
            {
                GameObject.Find("Player").GetComponent<IDamagable>().TakeDamage(UnityEngine.Random.Range(10,30));
                GetComponent<ZombieAnimation>().Attack();
                cooldown = 2;
            }
        }
        else if (Vector3.Distance(GameObject.Find("Player").transform.position, this.transform.position) < 25)
        {
            transform.LookAt(GameObject.Find("Player").transform);
            Vector3 forward = transform.TransformDirection(Vector3.forward);

            // SimpleMove applies gravity and takes speed in units per second.
            GetComponent<CharacterController>().SimpleMove(forward * SPEED);
        }
    }
}
