/*
 * Player weapon and pickup handling. Update counts down the fire cooldown, reloads on R or when
 * firing empty, and while the left button is held without Left Shift spawns a Bullet ahead of
 * MainCamera and fires it along the camera's forward. Touching a collectable runs its Push; after
 * three pickups the well and first music go and music2 is switched on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooter : MonoBehaviour {
    public int rounds = 30;
    public AudioClip shootSound;
    public bool reloading;
    private int collectables = 0;
    public float COOLDOWN_TIME = .1f;
    /// <summary>
    /// Starts at 0.1, so the first shot waits a tenth of a second.
    /// </summary>
    private float cooldown = 0.1f;
    private GameObject music2;

	// Use this for initialization
	void Start () {
        // The reference is kept before deactivation because GameObject.Find does not return
        // inactive objects.
        music2 = GameObject.Find("music2");
        GameObject.Find("music2").SetActive(false);
	}

    void OnGUI()
    {


    }
	// Update is called once per frame
	void Update () 
    {
        if(rounds < 30 && !reloading && Input.GetKey(KeyCode.R))
        {
            StartCoroutine(Reload());
        }
        if(cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }
        if(Input.GetMouseButton(0) && !Input.GetKey(KeyCode.LeftShift) && !reloading && cooldown <= 0)
        {
            if(rounds > 0)
            {
                AudioSource.PlayClipAtPoint(shootSound, this.transform.position);
                GameObject bullet = (GameObject)Instantiate(Resources.Load("Bullet"), this.transform.FindChild("MainCamera").position + this.transform.FindChild("MainCamera").forward * 3, Quaternion.identity);
                Vector3 direction = this.transform.forward;
                direction.x += UnityEngine.Random.Range(-5, 5);
                direction.z += UnityEngine.Random.Range(-5, 5);
                bullet.GetComponent<Bullet>().Shoot(this.transform.FindChild("MainCamera").forward, 5000f);
                // At a 0.1 s cooldown, holding the button fires about ten rounds a second,
                // emptying 30 rounds in roughly three seconds.
                cooldown = COOLDOWN_TIME;
                rounds--;
            }
            else
            {
                StartCoroutine(Reload());
            }
        }

	}

    void OnCollisionEnter(Collision col)
    {
        
        if (col.gameObject.name.Contains("collectable")) {
            col.gameObject.GetComponent<Collectable>().Push();
            collectables++;
            if (collectables >= 3)
            {
                Destroy(GameObject.Find("well"));
                Destroy(GameObject.Find("music"));
                music2.SetActive(true);
            }
            Destroy(col.gameObject);
           
        }
       
    }

    IEnumerator Reload()
    {
        reloading = true;
        GameObject gun = this.transform.FindChild("MainCamera").FindChild("Gun").gameObject;
        // The gun slides 2 units left over about a second, waits 0.5 s, then slides back, so a
        // reload takes roughly 2.5 s; reloading blocks firing and a second reload.
        for (int i = 0; i < 10; i++)
        {
            gun.transform.Translate(new Vector3(-0.2f, 0, 0));
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < 10; i++)
        {
            gun.transform.Translate(new Vector3(0.2f, 0, 0));
            yield return new WaitForSeconds(0.1f);
        }
        rounds = 30;
        reloading = false;
    }

    public int getAmmo()
    {
        return rounds;
    }
}
