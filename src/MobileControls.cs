using UnityEngine;

public class MobileControls : MonoBehaviour {
	
	public GameObject joystick;
	public GameObject fire;
	
	public static int buttonFire;
	public static int buttonDirection = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// buttonDirection codes: 1 up, 2 right, 3 down, 4 left, 0 none; both values are reset
		// every frame.
		buttonDirection = 0;
		buttonFire = 0;
	
		// The larger axis wins; on a tie horizontal is chosen, and exact zero on both leaves 0.
		if(Mathf.Abs(joystick.GetComponent<EasyJoystick>().JoystickAxis.x) >= Mathf.Abs(joystick.GetComponent<EasyJoystick>().JoystickAxis.y)) {
			if(joystick.GetComponent<EasyJoystick>().JoystickAxis.x < 0)
				buttonDirection = 4;
			else if(joystick.GetComponent<EasyJoystick>().JoystickAxis.x > 0)
				buttonDirection = 2;
		}
		else {
			if(joystick.GetComponent<EasyJoystick>().JoystickAxis.y < 0)
				buttonDirection = 3;
			else if(joystick.GetComponent<EasyJoystick>().JoystickAxis.y > 0)
				buttonDirection = 1;
		}
		if(fire.GetComponent<EasyButton>().buttonState == EasyButton.ButtonState.Press)
			buttonFire = 1;
			
		// Controls are disabled once the level ends in either direction.
		if(LevelInit.status != Status.GAME) {
			joystick.SetActive(false);
			fire.SetActive(false);
		}
	}
}
