/*
 * Moves a character through its CharacterController using cross-platform input. While grounded, it
 * rebuilds the velocity from the vertical axis in local space, scales it by speed, adds an
 * optional jump and feeds the walk animation. Gravity then builds up every frame, and Move applies
 * the result.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

public class MovePlayer : MonoBehaviour {

    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    public float rotateSpeed = 3.0F;
    private Vector3 moveDirection = Vector3.zero;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        CharacterController controller = GetComponent<CharacterController>();
        if (controller.isGrounded)
        {
            // Input is read only on the ground, so the horizontal velocity keeps its last value
            // while airborne.
            moveDirection = new Vector3(0, 0, CrossPlatformInputManager.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
            {
                moveDirection.y = jumpSpeed;
                StartCoroutine(falsejump());
            }
            GetComponent<Animator>().SetFloat("walk", CrossPlatformInputManager.GetAxis("Vertical"));
            if (CrossPlatformInputManager.GetAxis("Vertical")==0)
            {
                // With no forward input, turning drives the walk blend, so the character animates
                // while rotating in place.
                GetComponent<Animator>().SetFloat("walk", CrossPlatformInputManager.GetAxis("Horizontal"));
            }

        }
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
        //rotating character
        transform.Rotate(0, CrossPlatformInputManager.GetAxis("Horizontal"), 0);

    }
    IEnumerator falsejump()
    {
        yield return new WaitForSeconds(0.2f);
        this.GetComponent<Animator>().SetBool("jump", false);
    }
}
