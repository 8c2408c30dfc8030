/*
 * Drives the player character from keyboard keys and an on-screen joystick, and keeps its
 * animators and collider in step with its movement. Input handlers (HandleInput, On_JoystickMove,
 * On_JoystickMoveEnd) only write flags and fields such as GameCt.jump, GameCt.attack, hozizontal,
 * sight and sheet. FixedUpdate then reads those flags to move the CharacterController2D, trigger
 * animations and switch weapons. ResetValue clears the one-shot jump and bomb flags at the end of
 * each physics step. All cross-object state lives in static GameCt fields, including pause, the
 * alive flag sttplayer, camera bounds, weapon flags and ammo counts.
 */
using Prime31;
using UnityEngine;
using UnityEngine.AI;

public class PlayerScript : MonoBehaviour
{

    Vector3 posMouse;

    private CharacterController2D _controller;
    private RaycastHit2D _lastControllerColliderHit;
    private Vector3 _velocity;
    private Animator animHand;
    private Animator animBody;


    public GameObject body;
    public GameObject hand;

    /// <summary>
    /// Tracks the sign Flip last gave localScale.x. It starts true in Start.
    /// </summary>
    private bool facingRight;
    private bool bom;
    /// <summary>
    /// When true, HandleMovement drops runSpeed to 0.5 and EditBox switches to the shorter
    /// collider. Only the joystick handlers set it.
    /// </summary>
    private bool sheet;
    private bool sight;
    private bool aka;

    public GameObject water;


    public GameObject bulletplayer;
    public GameObject posBullet;

    /// <summary>
    /// Horizontal input in -1, 0 or 1, written by the joystick handlers and read each physics step
    /// by HandleMovement and Flip.
    /// </summary>
    private float hozizontal;

    /// <summary>
    /// Guards DiePlayer so a death animation is started once. Update clears it on every frame the
    /// player is alive.
    /// </summary>
    private bool checkdie;

    private BoxCollider2D box;

    [SerializeField]
    private bool airControl;

    private Vector3 velocity = Vector3.zero;
    public float runSpeed = 1.5f;
    private float jumpForce = 1.2f;
    public float groundDamping = 20; // how fast do we change direction? higher means faster
    public float inAirDamping = 5;
    public float gravity = -15f;
    public Vector2 speed = new Vector2(1, 1);
    // Use this for initialization
    void Awake()
    {
        // Awake runs before Start, so the controller and both animators are ready when Start plays
        // the first animation.
        _controller = GetComponent<CharacterController2D>();
       
        _controller.onControllerCollidedEvent += onControllerCollider;
        animHand = hand.GetComponent<Animator>();
        animBody = body.GetComponent<Animator>();

    }

    void onControllerCollider(RaycastHit2D hit)
    {
        // bail out on plain old ground hits cause they arent very interesting
        if (hit.normal.y == 1f)
            return;

    }

    // Use this for initialization
    void Start()
    {

        GameCt.loaichet = 1;
        facingRight = true;

        GameCt.heathplayer = 100;
        // Layer 0 is the base layer that HandleLayer uses for the shotgun, and layer 1 is used by
        // the other weapons. Start begins on the base layer.
        animBody.Play(Animator.StringToHash("und_short"));
        animBody.SetLayerWeight(0, 1);
        animBody.SetLayerWeight(1, 0);
        hand.gameObject.SetActive(true);

        velocity = new Vector3(0, -1, 0);

        box = gameObject.GetComponent<BoxCollider2D>();
        // These are the standing collider values, the same ones EditBox restores when sheet is
        // false.
        box.offset = new Vector2(-0.05f, -0.25f);
        box.size = new Vector2(0.3f, 0.7f);
        GameCt.sttplayer = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameCt.pause)
        {
            if (GameCt.sttplayer == true)
            {
                // Input is read in Update because GetKeyDown is only true for the frame of the
                // press. The flags it sets stay up until the next FixedUpdate consumes them.
                HandleInput();
                hand.gameObject.SetActive(true);
                ResetVitri();
                HandleLayer();
                // Clearing this while alive lets DiePlayer play a death animation again on a later
                // death.
                checkdie = false;
            }
            else {
                // Runs every frame while dead. The checkdie guard inside keeps the animation from
                // restarting.
                DiePlayer();
               

            }
        }
    }
    void FixedUpdate()
    {
        if (!GameCt.pause)
        {

            if (GameCt.sttplayer)
            {
                // Movement runs before ResetValue, so a jump flag set in Update is seen here and
                // by HandleJump in the same step before it is cleared.
                HandleMovement(hozizontal);
                Flip(hozizontal);
                HandleAttacks();

                HandleLayer();
                HandleBoms();
                HandleJump();


                HandleSights();
                HandleSheets();
                
                ResetValue();
                CheckBullet();

            }
            else {
                // While dead the body still falls under gravity, but no input or animation
                // handling runs.
                HandleMovement(hozizontal);

            }


        }
    }
    void DiePlayer()
    {
        
       
       
            // A death type of 4 set elsewhere is kept. Any other value is re-rolled each frame
            // while dead.
            if (GameCt.loaichet == 4)
            {
                if (checkdie == false)
                {
                    animBody.SetLayerWeight(0, 1);
                    animBody.SetLayerWeight(1, 0);
                    animBody.Play(Animator.StringToHash("die_4"));
                checkdie = true;
                }
            }
            else
            {
            // Random.Range with int bounds excludes the upper bound, so this yields 1 or 2. Only 1
            // starts an animation below.
            GameCt.loaichet = UnityEngine.Random.Range(1, 3);
            if (GameCt.loaichet == 1)
            {
                if (checkdie == false)
                {
                    animBody.SetLayerWeight(0, 1);
                    animBody.SetLayerWeight(1, 0);
                    animBody.Play(Animator.StringToHash("die_1"));
                checkdie = true;
                }
            }
            }
        // The hand sprite is hidden for as long as the player is dead, and Update shows it again
        // once alive.
        hand.gameObject.SetActive(false);

    }
    void HandleMovement(float hozizontal)
    {

        if (GameCt.sttplayer)
        {
            // Movement runs when x is strictly between the camera bounds, when x is left of
            // leftcam and input is zero or rightward, or when x is right of leftcam and input is
            // zero or leftward. Otherwise the controller is not moved this step.
            if (gameObject.transform.position.x > GameCt.leftcam && gameObject.transform.position.x < GameCt.rightcam || (gameObject.transform.position.x < GameCt.leftcam && hozizontal >= 0) || (gameObject.transform.position.x > GameCt.leftcam && hozizontal <= 0))
            {
                if (sheet)
                {
                    // runSpeed is overwritten on every call, so the public inspector value has no
                    // lasting effect.
                    runSpeed = 0.5f;
                    animHand.SetFloat("sheetspeed", Mathf.Abs(hozizontal));
                }
                else
                {
                    runSpeed = 2f;
                    animBody.SetFloat("speed", Mathf.Abs(hozizontal));
                    animHand.SetFloat("speed", Mathf.Abs(hozizontal));
                }

                // Time.deltaTime inside FixedUpdate is the fixed step. At 0.02 s on the ground the
                // factor is 20 × 0.02 = 0.4, so starting from rest with input 1 and runSpeed 2, x
                // velocity goes 0 → 0.8 on the first step.
                float smoothedMovementFactor = _controller.isGrounded ? groundDamping : inAirDamping; // how fast do we change direction?
                _velocity.x = Mathf.Lerp(_velocity.x, hozizontal * runSpeed, Time.deltaTime * smoothedMovementFactor);


                if (_controller.isGrounded && GameCt.jump == true)
                {
                    // With jumpForce 1.2 and gravity -15, the launch speed is √(2 × 1.2 × 15) = 6
                    // units per second, which gives a peak of 1.2 units before the 1.025 move
                    // scale.
                    _velocity.y = Mathf.Sqrt(2f * jumpForce * -gravity);
                }
                _velocity.y += gravity * Time.deltaTime;

                _controller.move(1.025f * _velocity * Time.deltaTime);
                // The velocity is read back from the controller so that hits against walls or
                // ground zero out the blocked axis before the next Lerp.
                _velocity = _controller.velocity;
            }

        }
        else
        {

            // Reached while dead. The move uses the velocity field, which Start sets to (0, -1,
            // 0).
            _velocity.y += gravity * Time.deltaTime;
            _controller.move(velocity * Time.deltaTime);
            _velocity = _controller.velocity;

        }

    }
    /// <summary>
    /// GameCt.attack is not cleared here or in ResetValue. Clearing it is left to other code, and
    /// until then a trigger is set on every physics step.
    /// </summary>
    void HandleAttacks()
    {
        if (GameCt.attack == true)
        {

            if (GameCt.kclinh == false)
            {
                if (GameCt.coi == true)
                {
                    animBody.SetTrigger("attackcoi");

                }
                else
                {
                    animBody.SetTrigger("attack");
                }
            }
            else
            {
                animBody.SetTrigger("attackchao");
            }

        }
    }

    /// <summary>
    /// Pushes the player 0.05 units back toward the camera bounds on each frame it sits on or past
    /// an edge, rather than snapping it inside.
    /// </summary>
    void ResetVitri()
    {
        if (gameObject.transform.position.x <= GameCt.leftcam)
        {
            transform.position = new Vector3(transform.position.x + 0.05f, transform.position.y, transform.position.z);
        }
        if (gameObject.transform.position.x >= GameCt.rightcam)
        {
            transform.position = new Vector3(transform.position.x - 0.05f, transform.position.y, transform.position.z);
        }
    }

    void HandleSights()
    {

        // While sheet is set, the sight bool is left at its last value, and HandleSheets drives
        // the animator instead.
        if (sheet == false)
        {
            if (sight == true)
            {
                animBody.SetBool("sight", true);
            }
            else
            {
                animBody.SetBool("sight", false);
            }
        }
    }
    void HandleSheets()
    {
        if (sheet == true)
        {
            animBody.SetBool("sheet", true);

        }
        else
        {

            animBody.SetBool("sheet", false);
        }

    }
    void HandleBoms()
    {
        if (GameCt.bom == true)
        {

            // GameCt.bom is cleared by ResetValue after this step, so the trigger fires once per
            // key press.
            animBody.SetTrigger("bom");


        }
    }

    void HandleInput()
    {

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            GameCt.jump = true;

        }
        if (Input.GetKeyDown((KeyCode.H)))
        {

            GameCt.attack = true;
        }
        if (Input.GetKeyDown((KeyCode.K)))
        {
            // stbom is set with bom but not cleared in this class, so it outlives the one-step bom
            // flag.
            GameCt.stbom = true;
            GameCt.bom = true;

        }
    }

    /// <summary>
    /// The second check runs last, so if shortgun and any other weapon flag are both true, layer 1
    /// wins.
    /// </summary>
    void HandleLayer()
    {

        if (GameCt.shortgun == true)
        {
            animBody.SetLayerWeight(1, 0);
            animBody.SetLayerWeight(0, 1);

        }


        if (GameCt.aka == true ||GameCt.coi==true || GameCt.tiaaka == true ||  GameCt.fire ==true )
        {
            animBody.SetLayerWeight(0, 0);
            animBody.SetLayerWeight(1, 1);
        }
    }
    void HandleJump()
    {

        if (GameCt.jump == true)
        {
            animBody.SetBool("jump", true);
            animHand.SetBool("jump", true);
        }
       
        // The jump bools are cleared only once the controller reports ground and the one-step jump
        // flag has been reset. The airborne animation therefore lasts until landing.
        if (_controller.isGrounded == true && GameCt.jump == false)
        {
            animBody.SetBool("jump", false);
            animHand.SetBool("jump", false);
        }
      
    }

    void Flip(float hozizontal)
    {

        // The sign of localScale.x is toggled only when the input direction disagrees with
        // facingRight. Zero input leaves the facing unchanged.
        if ((hozizontal > 0 && !facingRight) || (hozizontal < 0 && facingRight))
        {
            facingRight = !facingRight;
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
    }
    /// <summary>
    /// Must run after HandleMovement and HandleJump in FixedUpdate, since both read GameCt.jump
    /// before it is cleared here.
    /// </summary>
    void ResetValue()
    {

        GameCt.bom = false;
        GameCt.jump = false;


    }
    /// <summary>
    /// When the active weapon runs out of ammo, each block picks the next weapon that still has
    /// ammo in a fixed order, and falls back to the shotgun when none has any. For example, with
    /// aka active, numbulletaka 0, numbullettiaaka 0 and numbulletfire 5, fire becomes the active
    /// weapon. The blocks run one after another in a single call. A weapon chosen by an earlier
    /// block has a positive count, so a later block does not switch it again in the same call.
    /// </summary>
    void CheckBullet()
    {

        if (GameCt.aka == true && GameCt.numbulletaka == 0)
        {
            if (GameCt.numbullettiaaka > 0)
            {
                GameCt.aka = false;
                GameCt.coi = false;
                GameCt.fire = false;
                GameCt.attackcoi = false;
                GameCt.tiaaka = true;
            }
            else if (GameCt.numbulletfire > 0)
            {
                GameCt.aka = false;
                GameCt.coi = false;
                GameCt.tiaaka = false;
                GameCt.attackcoi = false;
                GameCt.fire = true;
            }
            else if (GameCt.numbulletcoi >0)
            {
                GameCt.aka = false;
                GameCt.fire = false;
                GameCt.tiaaka = false;
                GameCt.attackak = false;
                GameCt.attackcoi = true;
                GameCt.coi = true;
            }
            else
            {
                // Both attack flags are cleared so that no held fire keeps going on the shotgun, and
                // the empty weapon's own flag too, so HandleLayer goes back to the shotgun layer.
                GameCt.attackak = false;
                GameCt.attackcoi = false;
                GameCt.aka = false;
                GameCt.shortgun = true;
            }
        }
       
        if (GameCt.tiaaka == true && GameCt.numbullettiaaka == 0)
        {
            if (GameCt.numbulletaka > 0)
            {
                GameCt.tiaaka = false;
                GameCt.coi = false;
                GameCt.fire = false;
                GameCt.attackcoi = false;
                GameCt.aka = true;
            }
            else if (GameCt.numbulletfire > 0)
            {
                GameCt.aka = false;
                GameCt.coi = false;
                GameCt.tiaaka = false;
                GameCt.attackcoi = false;
                GameCt.fire = true;
            }
            else if (GameCt.numbulletcoi > 0)
            {
                GameCt.aka = false;
                GameCt.fire = false;
                GameCt.tiaaka = false;
                GameCt.attackak = false;
                GameCt.attackcoi = true;
                GameCt.coi = true;
            }
            else
            {
                GameCt.attackak = false;
                GameCt.attackcoi = false;
                GameCt.tiaaka = false;
                GameCt.shortgun = true;
            }
        }
        if (GameCt.fire == true && GameCt.numbulletfire == 0)
        {
            if (GameCt.numbulletaka > 0)
            {
                GameCt.tiaaka = false;
                GameCt.coi = false;
                GameCt.fire = false;
                GameCt.attackcoi = false;
                GameCt.aka = true;
            }
            else if (GameCt.numbullettiaaka > 0)
            {
                GameCt.aka = false;
                GameCt.coi = false;
                GameCt.fire = false;
                GameCt.attackcoi = false;
                GameCt.tiaaka = true;
            }
            else if (GameCt.numbulletcoi > 0)
            {
                GameCt.aka = false;
                GameCt.fire = false;
                GameCt.tiaaka = false;
                GameCt.attackak = false;
                GameCt.attackcoi = true;
                GameCt.coi = true;
            }
            else
            {
                GameCt.attackak = false;
                GameCt.attackcoi = false;
                GameCt.fire = false;
                GameCt.shortgun = true;
            }
        }
        // This test uses <= 0 where the others use == 0, so a negative coi count also triggers a
        // switch.
        if (GameCt.coi == true && GameCt.numbulletcoi <= 0)
        {
            if (GameCt.numbulletaka > 0)
            {
                GameCt.tiaaka = false;
                GameCt.coi = false;
                GameCt.fire = false;
                GameCt.attackcoi = false;
                // Switching away from coi sets attackak for the new weapon, while the other blocks
                // only clear attack flags.
                GameCt.attackak = true;
                GameCt.aka = true;
            }
            else if (GameCt.numbulletfire > 0)
            {
                GameCt.aka = false;
                GameCt.coi = false;
                GameCt.tiaaka = false;
                GameCt.attackcoi = false;
                GameCt.attackak = true;
                GameCt.fire = true;
            }
            else if (GameCt.numbullettiaaka > 0)
            {
                GameCt.aka = false;
                GameCt.fire = false;
                GameCt.coi = false;
                GameCt.attackcoi = false;
                GameCt.attackak = true;
                GameCt.tiaaka = true;
            }
            else
            {
                GameCt.attackak = false;
                GameCt.attackcoi = false;
                GameCt.coi = false;
                GameCt.shortgun = true;
            }
        }



    }
    /// <summary>
    /// Handlers are added when the component is enabled and removed in OnDisable.
    /// </summary>
    void OnEnable()       // ENABLE Joystick Touches AND Events..
    {
        EasyJoystick.On_JoystickMove += On_JoystickMove;  			// ON function will watch "On_JoystickMove" evemt.
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;  	// ON function will watch "On_JoystickMoveEnd" evemt.

    }
    void OnDisable()      // DISABLE Joystick Touches
    {
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;

    }
    void OnDestroy()      // AVOID Memory Leaks.
    {
        // Removing a handler that is not subscribed is a no-op for C# events, so also removing
        // here after OnDisable does no harm.
        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    void On_JoystickMove(MovingJoystick move)
    {

        if (!GameCt.pause)
        {
            if (GameCt.sttplayer == true)
            {
                // The stick is split into 45-degree sectors centred on multiples of 45 degrees.
                // Positive angles face the sprite right and negative ones left. Near 0 sets sight,
                // near ±180 sets sheet, and the sectors between set a direction of ±1. For
                // example, 100 degrees gives hozizontal 1 with sight and sheet false. An angle
                // exactly on a sector boundary, such as 22.5, matches no branch and leaves the
                // previous values in place.
                float joyPositionAngle = move.Axis2Angle(true); //Convert to angle in degree. Work for 360 & Clamp1 mode only (Even 1 Axis)
                if (0 < joyPositionAngle && joyPositionAngle < 22.5)
                {
                    sight = true;
                    sheet = false;
                    EditBox();
                    hozizontal = 0;
                    // localScale is set directly here, independent of the facingRight field that
                    // Flip tracks.
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }
                if (22.5 < joyPositionAngle && joyPositionAngle < 67.5)
                {
                    sight = true;
                    hozizontal = 1;
                    sheet = false;
                    EditBox();
                    transform.localScale = new Vector3(1f, 1f, 1f);


                }
                if (67.5 < joyPositionAngle && joyPositionAngle < 112.5)
                {
                    sight = false;
                    hozizontal = 1;
                    sheet = false;
                    EditBox();
                    transform.localScale = new Vector3(1f, 1f, 1f);

                }
                if (112.5 < joyPositionAngle && joyPositionAngle < 157.5)
                {
                    sight = false;
                    sheet = true;
                    EditBox();
                    hozizontal = 1;
                    transform.localScale = new Vector3(1f, 1f, 1f);

                }
                if (157.5 < joyPositionAngle && joyPositionAngle < 180)
                {
                    sight = false;
                    sheet = true;
                    EditBox();
                    hozizontal = 0;
                    transform.localScale = new Vector3(1f, 1f, 1f);

                }
                if (-180 < joyPositionAngle && joyPositionAngle < -157.5)
                {
                    hozizontal = 0;
                    sight = false;
                    sheet = true;
                    EditBox();
                    transform.localScale = new Vector3(-1f, 1f, 1f);

                }
                if (-157.5 < joyPositionAngle && joyPositionAngle < -112.5)
                {
                    // This sector leaves sight at its previous value, since only sheet, the box
                    // and the direction are set.
                    sheet = true;
                    EditBox();
                    hozizontal = -1;
                    transform.localScale = new Vector3(-1f, 1f, 1f);

                }
                if (-112.5 < joyPositionAngle && joyPositionAngle < -67.5)
                {
                    sight = false;
                    sheet = false;
                    EditBox();
                    hozizontal = -1;
                    transform.localScale = new Vector3(-1f, 1f, 1f);

                }

                if (-67.5 < joyPositionAngle && joyPositionAngle < -22.5)
                {
                    sight = true;
                    sheet = false;
                    EditBox();
                    hozizontal = -1;
                    transform.localScale = new Vector3(-1f, 1f, 1f);

                }
                if (-22.5 < joyPositionAngle && joyPositionAngle < 0)
                {
                    sight = true;
                    sheet = false;
                    EditBox();
              
                    hozizontal = 0;
                    transform.localScale = new Vector3(-1f, 1f, 1f);

                }

            }
        }
    }
    /// <summary>
    /// Both shapes keep the collider's bottom edge at y = -0.6. Standing gives -0.25 - 0.7/2 =
    /// -0.6, and the shorter box gives -0.3497 - 0.5006/2 ≈ -0.6. The height therefore shrinks from
    /// the top without lifting the feet.
    /// </summary>
    void EditBox()
    {
        if (sheet == false)
        {
            box.offset = new Vector2(-0.05f, -0.25f);
            box.size = new Vector2(0.3f, 0.7f);
            animHand.SetBool("sheet", false);
        }
        else
        {
            animHand.SetBool("sheet", true);
            box.offset = new Vector2(-0.05000019f, -0.3497064f);
            box.size = new Vector2(0.3f, 0.5005887f);
        }
    }
    /// <summary>
    /// Releasing the stick stops horizontal input and restores the standing collider. The sprite's
    /// facing is left as it was.
    /// </summary>
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        if (!GameCt.pause)
        {
            hozizontal = 0;
            sheet = false;
            EditBox();
            sight = false;

        }
    }
}
