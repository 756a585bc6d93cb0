/*
 * Reads input each frame and applies it on the physics step through CharacterController2D.Move,
 * treating jumps and sprints as limited resources. Every jump press raises the gravity scale by
 * gravityIncreased, and jumping stops once it reaches 4. Each sprint adds runSpeedIncrease and
 * then takes away runSpeedDecrease after its cooldown, which is how the HUD bars count both.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    public float runSpeed = 28f;
    public float sprintCooldown = 1.5f;
    public float dashCounter = 0.2f;
    public float sprintAirCooldown = 0.3f;
    public int sprints_used;
    public int jumps_used;
    public bool playtester_used;
    public CharacterController2D controller;
    public Rigidbody2D rb;

    public Animator animator;

    float horizontalMove = 0f;
    bool jump = false;

    public GameObject jumping_bar;
    public GameObject sprint_bar;

    public bool sprint = false;

    public int dash_damage;
    private bool dashing = false;

    public float gravityIncreased;
    public float runSpeedIncrease;
    public float runSpeedDecrease;

    private void Start()
    {
        if (playtester_used == true)
        {
            this.Playtester();
            playtester_used = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

        horizontalMove = Input.GetAxisRaw("Horizontal") * runSpeed;

        if (Input.GetButtonDown ("Jump"))
        {
            // The jump is allowed only if gravity was below 4 before this press, but the gravity
            // cost is paid on every press.
            jump = false; 
            if (this.GetComponent<Rigidbody2D>().gravityScale < 4)
            {
                jump = true;
            }
            this.GetComponent<Rigidbody2D>().gravityScale = this.GetComponent<Rigidbody2D>().gravityScale + gravityIncreased;
        }

        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            if (sprint == false && controller.m_Grounded == true && runSpeed > 13f)
            {
                runSpeed = runSpeed + runSpeedIncrease;
                sprint = true;

            }
        }


    }

    private void FixedUpdate()
    {

        if (runSpeed <= 0)
        {
            runSpeed = 5f;
        }
        if (gameObject.GetComponent<PlayerHealth>().state == PlayerHealth.State.Damaged)
        {
            sprint = false;
            dashing = false;
        }
        controller.Move(horizontalMove * Time.fixedDeltaTime, jump);
        // Cleared after it is passed on, so one press requests exactly one jump.
        jump = false;

        if (sprint == true && controller.m_Grounded == true && runSpeed > 13f)
        {
            sprintCooldown -= Time.deltaTime;
            if (sprintCooldown <= 0f && runSpeed > 13f)
            {
                sprint = false;
                // With runSpeed 28, an increase of 10 and a decrease of 14, a sprint goes 28, then
                // 38, then 24 after 1.5 seconds on the ground.
                runSpeed = runSpeed - runSpeedDecrease;
                sprintCooldown = 1.5f;
            }
        }
        if (sprint == true && controller.m_Grounded == false && runSpeed > 13f)
        {
            // In the air the sprint ends after 0.3 seconds instead; Time.deltaTime inside
            // FixedUpdate gives the fixed step length.
            sprintAirCooldown -= Time.deltaTime;
            if (sprintAirCooldown <= 0f)
            {
                sprint = false;
                runSpeed = runSpeed - runSpeedDecrease;
                sprintAirCooldown = 0.3f;
            }
        }

    }

    private void Playtester()
    {
        // Replays the recorded jump and sprint counts at start by applying each one's net gravity
        // and speed change at once.
        this.GetComponent<Rigidbody2D>().gravityScale = this.GetComponent<Rigidbody2D>().gravityScale + (gravityIncreased * jumps_used);
        this.runSpeed = this.runSpeed - (runSpeedDecrease - runSpeedIncrease) * sprints_used;
    }
    

}
