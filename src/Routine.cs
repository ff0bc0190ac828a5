using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;


public class Routine : MonoBehaviour
{
    public GameObject target;
    bool trig;

    public List<GameObject> Routes;
     
    private GameObject CurrentRoute;

    int i = 0;
    int Timer = 100;
     
    NavMeshAgent agent;
    Animator anim;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        if (Routes.Count > 0)
        {
            CurrentRoute = Routes[i];
        }
        trig = false;
        anim = GetComponent<Animator>();
        target = GameObject.FindGameObjectWithTag("Alien");
    }

     
    void Update()
    {
        // State lives in the tag: Triggered chases, Tame idles, Patrolling advances waypoints.
        if (CompareTag("Triggered"))
        {
            // The first Triggered frame sets a 300-frame window and rectifies once; trig stops a
            // repeat during the window.
            if (!trig) {
                Timer = 300;
                trig = true;
                Rectify();
            }
            anim.SetFloat("Forward",1f);
            navigate(target);
            if (Timer > 0)
            {
                Timer--;
            }
            // When the count ends, the timer goes back to 100 and trig clears, so Rectify runs
            // again next frame while the tag stays Triggered.
            if (Timer <= 0)
            {
                Timer = 100;
                trig = false;
            }
        }
        if (CompareTag("Tame"))
        {
            anim.SetBool("OnGround", true);
            anim.SetFloat("Forward",0f);
        }
        if (CompareTag("Patrolling") && Routes.Count > 0)
        {
            navigate(CurrentRoute);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PatrolPoint"))
        {
            // Only the expected waypoint counts; others are ignored. The count is checked before
            // Routes[i] is read, so an empty list is ignored too.
            if (Routes.Count > 0)
            {
                if (other.gameObject == Routes[i] && CompareTag("Patrolling"))
                {
                    // The index wraps, so the last waypoint leads back to the first.
                    if (i == Routes.Count - 1)
                    {
                        i = 0;
                    }
                    else
                    {
                        i++;
                    }
                    CurrentRoute = Routes[i];
                    // Reaching a waypoint turns the guard Tame, which halts it.
                    tag = "Tame";
                }
            }
        }
        
    }
    void navigate(GameObject destiny)
    {
        agent.SetDestination(destiny.transform.position);
    }
    void Rectify()
    {
        this.transform.eulerAngles = new Vector3(2, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
    }
}
