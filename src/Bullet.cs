/*
 * Projectile launched through Shoot, which stores the aim and pushes the Rigidbody; its first
 * collision plays a sound, harms any object carrying IDamagable, then removes the bullet.
 */
using System;
using UnityEngine;

public class Bullet : MonoBehaviour {
    public AudioClip hurtSound;
    Vector3 direction;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision col)
    {
        
        AudioSource.PlayClipAtPoint(hurtSound, this.transform.position,100);
        Debug.LogError(col.gameObject.name);
        if (col.gameObject.GetComponent<IDamagable>() != null)
        {
            col.gameObject.GetComponent<CharacterController>().SimpleMove(direction);
            Instantiate(Resources.Load("Blood"), col.contacts[0].point, Quaternion.identity);
            // Integer Random.Range excludes its upper bound, so damage is 30 to 69.
            col.gameObject.GetComponent<IDamagable>().TakeDamage(UnityEngine.Random.Range(30,70));
        }
        Destroy(this.gameObject);
        
    }

    public void Shoot(Vector3 direction, float power)
    {
        // Kept for the knockback SimpleMove applies on impact.
        this.direction = direction;
        GetComponent<Rigidbody>().AddForce(direction * power);
    }
}
