/*
 * Drives a zombie's legacy Animation component: the walk clip plays while isWalking or G is held,
 * Attack switches to the attack clip, and Die plays the death clip, removes ZombieControl so it
 * stops chasing, and destroys the object 7 seconds later.
 */
using System;
using UnityEngine;


public class ZombieAnimation : MonoBehaviour {

	[SerializeField]
	AnimationClip attackAnimation;
    [SerializeField]
    AnimationClip walkAnimation;
    [SerializeField]
    AnimationClip deathAnimation;

    bool death = false;
    /// <summary>
    /// Invoked on every Die call, before the death guard, so a handler may run more than once.
    /// </summary>
    public System.Action onDead = null;
    public bool isWalking = false;
    float counterDeath = 7;

	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {
        if(death)
        {
            counterDeath -= Time.deltaTime;
            if(counterDeath < 0)
            {
                Destroy(this.gameObject);
            }
            return;
        }
		if(Input.GetKey(KeyCode.G) || isWalking) {
			// The walk clip restarts only once the current clip ends, so it does not cut off an
			// attack.
			if(!GetComponent<Animation> ().isPlaying && !death) {
                Debug.Log("Starting walk animation");
				GetComponent<Animation> ().clip = walkAnimation;
				GetComponent<Animation> ().Play ();
			}
		}
		if(Input.GetKeyDown(KeyCode.F)) {
			Attack ();
		}
        if (Input.GetKeyDown(KeyCode.G))
        {
            Die();
        }

	}

	public void Attack () {
        
		GetComponent<Animation> ().Stop ();
		GetComponent<Animation> ().clip = attackAnimation;
		GetComponent<Animation> ().Play ();

    }

    public void Die()
    {
        if(onDead != null)
        {
            onDead();
        }
        if (death)
            return;
        death = true;
        Destroy(GetComponent<ZombieControl>());
        GetComponent<Animation>().Stop();
        GetComponent<Animation>().clip = deathAnimation;
        GetComponent<Animation>().Play();

    }

}
