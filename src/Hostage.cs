/*
 * Controls a hostage that stands still until Rescue_hostage has been called RescueAfterKillEnemies
 * times, then runs over the NavMesh to Target and switches to Idle once it is within one unit of
 * it. The string in behavior works as a one-shot command: Update carries out "Fredom" or
 * "ReachToTargetPosition" once and then resets it to "default". Die freezes the hostage, plays
 * Death, removes the object after ten seconds and calls ShowWindowGameover two seconds after
 * death.
 */
using UnityEngine;
using UnityEngine.AI;
using SEC;
using SSAA;
public class Hostage : MonoBehaviour
    {
        NavMeshAgent agent;
        public Transform Target;
        public Transform Player;
        
        Animator anim;
        bool isDead;
        GP_manager Ob_GPmanaer;
        float playerDistance;
        float TargetDistance;
        /// <summary>
        /// Update handles only "default", "Fredom" and "ReachToTargetPosition"; any other value
        /// does nothing.
        /// </summary>
        string behavior = "default";
        int KillEnemies = 0;
        /// <summary>
        /// With the default of 2, the first call to Rescue_hostage only counts and the second frees
        /// the hostage. Later calls send it to Target again.
        /// </summary>
        public int RescueAfterKillEnemies = 2;
        void Start()
        {
            agent = GetComponent<NavMeshAgent>();
            anim = GetComponent<Animator>();
            if (PlayerPref.is_apply_chang)
            {
                // Stays null when the flag is off, and then ShowWindowGameover only logs.
                Ob_GPmanaer = GameObject.Find("GP_Manager").GetComponent<GP_manager>();
            }
            anim.SetLayerWeight(1, 1);
        }
        // Update is called once per frame
        void Update()
        {
            if (isDead)
            {
                return;
            }
            playerDistance = Vector3.Distance(Player.transform.position, transform.position);
            TargetDistance = Vector3.Distance(Target.transform.position, transform.position);
            // This check runs every frame before the switch. Near the target it overrides a
            // "Fredom" set in the same frame and stops the agent again on each frame.
            if (TargetDistance <= 1)
            {
                behavior = "ReachToTargetPosition";
            }
            switch (behavior)
            {
                case "default":
                    break;
                case "Fredom":
                    agent.destination = Target.transform.position;
                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                    {
                        anim.Play("Run");
                    }
                    behavior = "default";
                    break;
                case "ReachToTargetPosition":
                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
                    {
                        anim.Play("Idle");
                    }
                    behavior = "default";
                    agent.Stop();
                    break;
            }
        }
        public void Rescue_hostage()
        {
            Debug.Log("Rescue Hostage");
            KillEnemies++;
            if (KillEnemies >= RescueAfterKillEnemies)
            {
                behavior = "Fredom";
            }
        }
        public void Die()
        {
            Debug.Log("Die Hostage");
            if (isDead)
            {
                return;
            }
            isDead = true;
            agent.Stop();
            anim.Play("Death");
            Destroy(gameObject, 10);
            Debug.Log("通过此处死亡：被自曝人炸死了");
            Invoke("ShowWindowGameover", 2);   
        }
        public void ShowWindowGameover()
        {
            Debug.Log("通过此处死亡：");
            if (Ob_GPmanaer != null)
            {
                Ob_GPmanaer.GameOver();
            }
        }
    }
