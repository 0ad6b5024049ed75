/*
 * Drives a character from the keyboard and mouse: keys set the Animator's "battle" and "moving"
 * integers, and the vertical and horizontal axes move and turn it through the CharacterController.
 * Start caches both components before Update uses them. battle_state, set by keys 2 and 1, selects
 * the walk or run animation and its speed multiplier.
 */
using UnityEngine;

public class Goblin_ro_ctrl : MonoBehaviour {
	public float speed = 6f;
	public float runSpeed = 1.7f;
	public float turnSpeed = 60f;
	public float gravity  = 20f;

	private Animator anim;
	private CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;
	private bool battle_state;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		controller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKey("2")){
			anim.SetInteger("battle",1);
			battle_state = true;
		}
		if(Input.GetKey("1")){
			anim.SetInteger("battle",0);
			battle_state = false;
		}

		if(Input.GetKey(KeyCode.UpArrow)){
			if(!battle_state)
			{
				anim.SetInteger("moving",1);
				// runSpeed scales speed, so with speed 6 and full vertical input this gives 6
				// units per second, and 15.6 in battle.
				runSpeed = 1.0f;
			}
			else
			{
				anim.SetInteger("moving",2);
				runSpeed = 2.6f;
			}
		}
		else{
			// "moving" is reset to 0, 1 or 2 every frame, so the values set on key-down below last
			// only for the frame they are set in.
			anim.SetInteger("moving",0);
		}

		if (Input.GetKeyDown(KeyCode.M)){
			anim.SetInteger("moving", 6);
		}
		
		if (Input.GetKeyDown(KeyCode.P)) {
			anim.SetInteger("moving",8);
		}
		
		if(Input.GetKeyUp(KeyCode.P)){
			anim.SetInteger("moving", 9);
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			anim.SetInteger("moving",3);
		}

		if(Input.GetMouseButtonDown(1))
		{
			anim.SetInteger("moving", 4);
		}

		if(Input.GetMouseButtonDown(2))
		{
			anim.SetInteger("moving", 5);
		}

		if (Input.GetKeyDown(KeyCode.Space)) {
			anim.SetInteger("moving", 7);
		}

		if (Input.GetKeyDown(KeyCode.O)) {
			anim.SetInteger("moving", 12);
		}

		if (Input.GetKeyDown(KeyCode.I)) {
			anim.SetInteger("moving", 13);
		}

		if (Input.GetKeyDown(KeyCode.U)) {
			// The integer Random.Range excludes its upper bound, so r is 0 or 1.
			int r = Random.Range(0,2);
			if(r == 0)
				anim.SetInteger("moving", 10);
			else
				anim.SetInteger("moving", 11);
		}






		// While airborne, the last horizontal velocity is kept and only y keeps falling.
		if (controller.isGrounded) {		
			moveDirection = transform.forward * Input.GetAxis("Vertical") * speed * runSpeed;
		}
		
		float turn = Input.GetAxis("Horizontal");
		transform.Rotate(0, turn * turnSpeed * Time.deltaTime, 0);
		controller.Move(moveDirection * Time.deltaTime);
		// Gravity is applied after Move, so it takes effect from the next frame.
		moveDirection.y -= gravity * Time.deltaTime;
	}
}
