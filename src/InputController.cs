using UnityEngine;

public class InputController : MonoBehaviour {


	public bool Enabled = false;
	public CharacterController characterController;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// While disabled, HMove is forced to 0 every frame so the character stops.
		if (Enabled)
		{
			float h = Input.GetAxis ("Horizontal");
 
					// Axis input is smoothed and runs from -1 to 1.
					characterController.HMove = h;

			if (Input.GetButtonDown ("Jump")) {
				// The hold flag is set before Jump so the jump routine sees the button as held.
				characterController.PressingJumpButton = true;
				characterController.Jump ();
			}

			if (Input.GetButtonUp ("Jump")) {
				characterController.PressingJumpButton = false;
			}

			if (Input.GetButtonDown ("Accion"))//we could action when the jump button is released like sonic.
			{
				characterController.Action ();
			}
		}
		else
		{
			characterController.HMove = 0;
		}
	}
}
