/*
 * Moves an enemy through a list of waypoints in order, turning toward each and walking until
 * within one unit, then stops and plays an attack animation at the last one. Head shots kill at
 * once and body shots cost one health each. At zero, Die plays the death animation and sound,
 * tells the game manager, and removes the object two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spider_script : MonoBehaviour {

    public int health;
    public List<Transform> waypoints;
    public float speed;
    public msg_to_user MSG;
    public bool walking = true;
    public AudioSource AS;
    public int strength;
    public bool dead;
    public Spider_Spawner SS;

    private int checkpoint;
    private Transform target;
    private bool final_dest;

    // Use this for initialization
    void Start () {
        MSG = GameObject.Find("MSG").GetComponent<msg_to_user>();

        // Index starts at 0, so waypoints needs at least one entry.
        check_waypoint();
        AS = GetComponent<AudioSource>();
	}

    public void hit_spot(string spot)
    {
        if (spot == "head")
        {
            MSG.send_msg("Head Shot");
            health = 0;
        }
        if (spot == "body")
        {
            Debug.Log("body shot");
            health -= 1;
        }

        // Because a head shot sets health to 0 directly, the equality check catches it; the dead
        // flag stops later hits from calling Die again.
        if (health == 0 && !dead)
        {
            Die();
        }
    }

    public void Die()
    {
        dead = true;
        GetComponent<Animator>().SetBool("death", true);
        GameObject.Find("Game_Manager").GetComponent<Game_Manager>().kill_enemy();
        AS.Play();
        walking = false;
        StartCoroutine(death_timeout(2f));
    }

    public void hurt_player()
    {
        GameObject.Find("Game_Manager").GetComponent<Game_Manager>().hurt_player(strength);
    }

    public void check_waypoint()
    {
        target = waypoints[checkpoint];
        // With four waypoints, this becomes true once checkpoint reaches index 3.
        if(checkpoint == waypoints.Count - 1)
        {
            final_dest = true;
        }
    }
	// Update is called once per frame
	void Update () {
        // Movement stops while the death coroutine counts down.
        if (dead)
        {
            return;
        }
        if ((walking) && (target != null))
        {
            
            transform.LookAt(target);
            transform.Translate(Vector3.forward * speed * Time.deltaTime);

            float dist = Vector3.Distance(transform.position, target.position);

            // Within one unit, the final waypoint switches to attacking; otherwise the next
            // waypoint becomes the target.
            if (dist < 1)
            {
                if (final_dest)
                {
                    walking = false;
                    GetComponent<Animator>().SetBool("attack", true);
                }
                else
                {
                    checkpoint++;

                    check_waypoint();
                }
            }
        }
	}

    IEnumerator death_timeout(float waittime)
    {
        yield return new WaitForSeconds(waittime);

        Destroy(this.gameObject);
    }
}
