/*
 * An enemy that chases the object tagged Player and, when close and off cooldown, hits the player
 * once and goes back to roaming.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Animations;

public class Crow : EnemyTemplate
{
    private Transform trans;
    private Transform tPlayer;
    [SerializeField] private AudioSource auudio;

    private enum State
    {
        Roaming,
        Attack
    }

    private State state;
    public float frequency;
    private float next;

    private void Awake()
    {
        state = State.Roaming;
        trans = this.gameObject.GetComponent<Transform>();
        tPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
       
        HealthSync();
    }

    private void Update()
    {
        Death(); //checks if dead for enemy

        switch (state)
        {
            case State.Roaming:
                Movement();
                break;
            case State.Attack:
                Attacking(); //enemy function to attack.
                // The attack lasts one frame: the state returns to roaming right after the hit,
                // and the sound plays.
                state = State.Roaming;
                auudio.Play();
                break;

        }

    }

    private void Movement()
    {
        transform.position = Vector2.MoveTowards(transform.position, tPlayer.position, 2 * Time.deltaTime); //enemy goes towards player because metroidvania reasons
        // With frequency 2, a hit at time 10 sets next to 12, so while within 3 units the next
        // attack waits until after time 12.
        if (Vector3.Distance(transform.position, tPlayer.position) < ( 3 ) && Time.time > next) //next is used to speaify time to complete the pause
        {
            next = Time.time + frequency;
            state = State.Attack;
        }
  
    }
}
