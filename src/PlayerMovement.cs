using UnityEngine;

public class PlayerMovement : MonoBehaviour //gets movement from inputs, determines animations
{
    private Transform trans;
    private Vector3 move;
    [SerializeField] private float speed;
    [SerializeField] private Animator animator;
    private float Aspeed;

    // Start is called before the first frame update
    void Start()
    {
        trans = GetComponent<Transform>();
    }

    // Update is called once per frame
    public void Update()
    {
        
        // Input is read in Update and applied in FixedUpdate, so the last value read is reused on
        // every physics step.
        move = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
    }

    public void FixedUpdate()
    {
        Move();
        //Aspeed checks movement so animations may be determined
        Aspeed = Mathf.Abs(Input.GetAxis("Horizontal")) + Mathf.Abs(Input.GetAxis("Vertical"));
        animator.SetFloat("Speed", Aspeed);
    }

    private void Move()
    {
        // Moves by a fixed step per physics tick, not scaled by deltaTime; speed 5 gives 0.5 units
        // per step at full input.
        transform.position += move * (speed / 10); //ajustable speed
    }
    
}
