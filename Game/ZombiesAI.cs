/*
 * Chases the object named "Coupe(Clone)" and dies when that object hits it hard. Start picks one
 * of three death clips; Update finds the target by name each frame, faces it and, while die is
 * false, walks toward it or stops near it; OnCollisionEnter sets die, plays the clip, blood and
 * ani3, and destroys the zombie two seconds later.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ZombiesAI : MonoBehaviour
{

    public GameObject  other ;
    public bool  chasing = false;
    public bool  die ;
    public string ani1 = " " ;
    public string ani2 = " " ;
    public string ani3 = " " ;
    public Transform  blood ;
    public AudioClip  die1 ;
    public AudioClip  die2 ;
    public AudioClip  die3 ;
    public float  randomnumber ;

    public void Start() {
        // A draw of 0.4 picks die1, 1.5 picks die2 and 2.7 picks die3; a draw of exactly 1 or 2
        // fails both tests and also picks die3.
        randomnumber = UnityEngine.Random.Range(0f,3f);
        if (randomnumber < 1){
            audio.clip = die1;
        } else if ((randomnumber > 1) && (randomnumber < 2)){
            audio.clip = die2;
        } else {
            audio.clip = die3;
        }
        Debug.Log(audio.clip);
    }

    public void Update () {
        other = GameObject.Find("Coupe(Clone)");
        float distfromZtoP = Vector3.Distance(other.transform.position, transform.position);
        transform.LookAt(other.transform);
        if (!die){
            // Between 3 and 15 units it walks at 2 units per second; at exactly 3, or at 15 and
            // beyond, neither branch runs and chasing keeps its last value.
            if (distfromZtoP <15 && distfromZtoP >3){
                chasing = true;
                animation.Play(ani1);
            } else if (distfromZtoP <3) {
                chasing = false;
                animation.Play(ani2);
            }
            if (chasing == true) {
                transform.Translate(Vector3.forward* Time.deltaTime * 2);
            }
        }
    
    }

    public IEnumerator OnCollisionEnter(Collision collision) {
        // code here is not efficient but works.
        if (collision.transform.name =="Coupe(Clone)" && !die){
            // Any one velocity axis above 3 in magnitude counts, so (0, 0, -4) kills while (2.5,
            // 2.5, 2.5) does not.
            if (collision.transform.rigidbody.velocity.x > 3 || collision.transform.rigidbody.velocity.x < -3 || collision.transform.rigidbody.velocity.y > 3 || collision.transform.rigidbody.velocity.y < -3 || collision.transform.rigidbody.velocity.z > 3||collision.transform.rigidbody.velocity.z < -3) {
                // Zombie blood spawn + play sound
                die = true;
                audio.Play();
                // spawn blood
                Instantiate(blood,transform.position,transform.rotation);
                // play animation
                animation.Play(ani3);
                yield return new WaitForSeconds(2);
                // After animation is complete, spawn blood on ground.
                Instantiate(blood,transform.position,transform.rotation);
                Destroy(gameObject);
            }    
        }
    }

}
