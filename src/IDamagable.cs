/*
 * Hit points for the player and zombies: TakeDamage subtracts damage, plays a sound and, at zero
 * or below, picks an outcome from the components on the object.
 */
using UnityEngine;

public class IDamagable : MonoBehaviour
{
    public AudioClip hurtSound;
    public float HP = 1000;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void TakeDamage(float d)
    {
        HP -= d;
        AudioSource.PlayClipAtPoint(hurtSound,this.transform.position);
        if(HP<=0)
        {
            // No ZombieAnimation means this is the player, so the game is marked lost.
            if(GetComponent<ZombieAnimation>() == null)
            {
                GameObject.Find("GUI").GetComponent<start>().gameStatus = State.LOST;
                Destroy(this.gameObject);
                // Destroy is deferred to the end of the frame, so rise is still reachable here.
                GetComponent<rise>().uper();
            }
            else if (GetComponent<summon>() == null)
            {
                GetComponent<ZombieAnimation>().Die();
            }
            else
            {
                // A zombie with summon is the boss: its death starts the ShulPul effect, kills
                // every Respawn-tagged zombie and removes summon so spawning stops.
                GameObject.Find("ShulPul").GetComponent<ShulhanPulhan>().pulhanStarted = true;
                GameObject.Find("ShulPul").GetComponent<Light>().enabled = true;
                GameObject[] zombs = GameObject.FindGameObjectsWithTag("Respawn");
                foreach(GameObject zombie in zombs)
                {
                    zombie.GetComponent<ZombieAnimation>().Die();
                }
                Instantiate(Resources.Load("Explosion"), this.transform.position, this.transform.rotation);
                Destroy(GetComponent<summon>());
                GetComponent<ZombieAnimation>().Die();
            }
            
        }
    }
    public float getHP()
    {
        return HP;
    }
}
