using UnityEngine;

public class gui : MonoBehaviour {
    float hp;
    int ammo;
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        hp = GetComponent<IDamagable>().getHP();
         ammo = GetComponent<Shooter>().getAmmo();
	}

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height / 20), (Texture)Resources.Load("hp"));//This is hp bar
        // The width treats 100 HP as full, e.g. 50 HP fills half the screen.
        GUI.DrawTexture(new Rect(0, 0, Screen.width * hp/100, Screen.height / 20), (Texture)Resources.Load("ammo"));
        GUI.DrawTexture(new Rect(0, Screen.height * 95 / 100, Screen.width, Screen.height), (Texture)Resources.Load("brown"));//This is ammo bar
        // Scaled to 30 rounds, so 15 rounds fill half the width.
        GUI.DrawTexture(new Rect(0, Screen.height * 95 / 100, Screen.width * ammo / 30, Screen.height), (Texture)Resources.Load("blue"));
    }
}
