/*
 * Two components walk a character to the nearer of two bus door transforms and then hide it inside
 * the bus. PassengerScript and PoliceScript share fields and the same Start. In Update each runs a
 * state machine on inBus and a fixed 2-unit distance to the chosen door, and while walking each
 * clears the bus's horizontal velocity. After boarding, PassengerScript waits for
 * MaleCollision.DropPassenger or its disappearAfter timer, while PoliceScript plays its walk clip.
 */
using UnityEngine;

    public class PassengerScript : MonoBehaviour {

        public GameObject bus;
        /// <summary>
        /// Needs at least two entries, since Start indexes 0 and 1; empty slots are filled by
        /// finding objects named "Door1" and "Door2".
        /// </summary>
        public Transform[] busDoor;
        public int moveToward;
        public float speedMoving;
        public enum gender { Male, Female };
        public bool inBus;
        public bool destReached;
        /// <summary>
        /// Seconds, counted by time, that a boarded passenger idles before hiding when no drop is
        /// signalled.
        /// </summary>
        public float disappearAfter;
        public float stopDistance;
        public gender Gender;
        private float time;

        void Start () {

            // An unassigned bus falls back to the object tagged "Player", which needs a Rigidbody
            // for Update.
            if (bus == null) {
                bus = GameObject.FindGameObjectWithTag ("Player");
            }
            if (busDoor[0] == null) {
                busDoor[0] = GameObject.Find ("Door1").transform;
            }
            if (busDoor[1] == null) {
                busDoor[1] = GameObject.Find ("Door2").transform;
            }
            // Strict less-than, so equal distances pick door 1. Example: 3 units to Door1 and 5 to
            // Door2 gives moveToward 0.
            if (Vector3.Distance (transform.position, busDoor[0].position) < Vector3.Distance (transform.position, busDoor[1].position)) {
                moveToward = 0;
            } else {
                moveToward = 1;
            }
        }

        void Update () {

            // Beyond 2 units and not yet boarded: step toward the door at speedMoving units per
            // second, face it, and play the walk clip for the character's gender.
            if(Vector3.Distance (transform.position, busDoor[moveToward].position)>2 && !inBus){
                transform.position = Vector3.MoveTowards(transform.position, busDoor[moveToward].position, Time.deltaTime *speedMoving );
                if (Gender == gender.Female) {                
                    GetComponent<Animation>().Play ("walk");
                } else {                
                    GetComponent<Animation>().Play ("maleWalk");
                }
                transform.LookAt (busDoor[moveToward]);
                // Only x and z are zeroed and y is kept, so the bus stops moving horizontally
                // while someone walks to it.
                Vector3 vel = bus.GetComponent<Rigidbody>().velocity;
                vel.z = 0;
                vel.x = 0;
                bus.GetComponent<Rigidbody>().velocity = vel;
            } 
            else if(Vector3.Distance (transform.position, busDoor[moveToward].position)<=2 && !inBus) {
                // Parenting makes the hidden passenger follow the bus. An inactive object gets no
                // Update calls, so the later branches run only after it is activated again.
                inBus = true;
                transform.parent = bus.transform;
                gameObject.SetActive(false);
            } 
            else if(MaleCollision.DropPassenger){                
                if (Gender == gender.Female) {
                    
                    GetComponent<Animation>().Play ("walk");
                    gameObject.SetActive(false);
                } else {                    
                    GetComponent<Animation>().Play ("maleWalk");
                    gameObject.SetActive(false);
                }
            }
            else if(disappearAfter>time){
                time+=Time.deltaTime;
                if(Gender == gender.Female){
                        GetComponent<Animation>().Play("idle");
                }
                else {
                        GetComponent<Animation>().Play("maleIdle");
                }
                destReached = true;
            }
            else {
                gameObject.SetActive(false);
            }
        }
    }

    public class PoliceScript : MonoBehaviour {

        public GameObject bus;
        public Transform[] busDoor;
        public int moveToward;
        public float speedMoving;
        public enum gender { Male, Female };
        public bool inBus;
        public bool destReached;
        public float disappearAfter;
        public float stopDistance;
        public gender Gender;
        private float time;

        void Start () {

            if (bus == null) {
                bus = GameObject.FindGameObjectWithTag ("Player");
            }
            if (busDoor[0] == null) {
                busDoor[0] = GameObject.Find ("Door1").transform;
            }
            if (busDoor[1] == null) {
                busDoor[1] = GameObject.Find ("Door2").transform;
            }
            if (Vector3.Distance (transform.position, busDoor[0].position) < Vector3.Distance (transform.position, busDoor[1].position)) {
                moveToward = 0;
            } else {
                moveToward = 1;
            }
        }

        void Update () {

            // Same walking step as PassengerScript, but only the Male gender plays the "Walk"
            // clip; Female walks with no animation call.
            if (Vector3.Distance (transform.position, busDoor[moveToward].position) > 2 && !inBus) {
                transform.position = Vector3.MoveTowards (transform.position, busDoor[moveToward].position, Time.deltaTime * speedMoving);
                if (Gender == gender.Male) {
                    GetComponent<Animation> ().Play ("Walk");
                }
                transform.LookAt (busDoor[moveToward]);
                Vector3 vel = bus.GetComponent<Rigidbody>().velocity;
                vel.z = 0;
                vel.x = 0;
                bus.GetComponent<Rigidbody>().velocity = vel;
            } 
            else if(Vector3.Distance (transform.position, busDoor[moveToward].position) <= 2 && !inBus) {
                inBus = true;
                transform.parent = bus.transform;
                gameObject.SetActive(false);
            } 
            else if(inBus) {
                if (Gender == gender.Male) {
                    GetComponent<Animation>().Play ("Walk");
                }
            }
            else if(disappearAfter>time){
                time+=Time.deltaTime;
                if(Gender == gender.Male){
                        GetComponent<Animation>().Play("Walk");
                }
                destReached = true;
            }
        }
    }
