/*
 * Moves a free camera for screenshots. Each frame Update turns it from mouse deltas and moves it
 * from keyboard axes and keys. C saves a numbered PNG and P pauses time while toggling the camera.
 * The PNG counter is kept in PlayerPrefs under "picnumber" and set to 1 by Start if missing, so
 * numbering continues across sessions.
 */
using UnityEngine;

public class screenshotcam : MonoBehaviour
{
    /// <summary>
    /// Not read by any of these scripts.
    /// </summary>
    public static int counter = 0;
   

    /// <summary>
    /// Accumulated yaw and pitch in degrees; the rotation is rebuilt from them each frame.
    /// </summary>
    private float rotationX = 0.0f;
    private float rotationY = 0.0f;

    public float cameraSensitivity = 90;
    public float climbSpeed = 4;
    public float normalMoveSpeed = 10;
    public float slowMoveFactor = 0.25f;
    public float fastMoveFactor = 3;

    private void Start()
    {
		if (!PlayerPrefs.HasKey ("picnumber")) 
		{
			PlayerPrefs.SetInt("picnumber",1);
		}
    }

    void Update()
    {
		if (Input.GetKeyDown (KeyCode.C)) 
		{
			// Saves under the current counter, then increments it; a factor of 1 captures at
			// native resolution.
			Application.CaptureScreenshot ("C:\\Users\\Fenvolor\\Desktop\\Screenshoots\\"+ PlayerPrefs.GetInt("picnumber") +".png", 1);
			PlayerPrefs.SetInt("picnumber",PlayerPrefs.GetInt("picnumber")+1);
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			// Flips timeScale between 0 and 1 and the camera's enabled state; depth 1000 draws it
			// above other cameras, -1000 below.
			Time.timeScale = (Time.timeScale == 0 ? 1 : 0);
			GetComponent<Camera>().enabled = !GetComponent<Camera>().enabled;
			GetComponent<Camera>().depth = GetComponent<Camera>().enabled ? 1000 : -1000;
		}

		  // A mouse X delta of 2 with sensitivity 90 adds 2*90*0.1 = 18 degrees; pitch is clamped
		  // to ±90 so the view cannot flip over.
		  rotationX += Input.GetAxisRaw("Mouse X") * cameraSensitivity * 0.1f;
          rotationY += Input.GetAxisRaw("Mouse Y") * cameraSensitivity * 0.1f;
          rotationY = Mathf.Clamp(rotationY, -90, 90);
          transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
          transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
                
          // Each frame's step is speed*factor*axis*0.1. With full axis input and the default
          // values, Shift gives 3 units, Control 0.25 and no modifier 1.
          if (Input.GetKey(KeyCode.LeftShift)||Input.GetKey(KeyCode.RightShift))
          {
                transform.position += transform.forward * (normalMoveSpeed * fastMoveFactor) * Input.GetAxisRaw("Vertical") * 0.1f;
                transform.position += transform.right * (normalMoveSpeed * fastMoveFactor) * Input.GetAxisRaw("Horizontal") * 0.1f;
          }
          else if (Input.GetKey(KeyCode.LeftControl)||Input.GetKey(KeyCode.RightControl))
          {
                transform.position += transform.forward * (normalMoveSpeed * slowMoveFactor) * Input.GetAxisRaw("Vertical") * 0.1f;
                transform.position += transform.right * (normalMoveSpeed * slowMoveFactor) * Input.GetAxisRaw("Horizontal") * 0.1f;
          }
          else
          {
                transform.position += transform.forward * normalMoveSpeed * Input.GetAxisRaw("Vertical") * 0.1f;
                transform.position += transform.right * normalMoveSpeed * Input.GetAxisRaw("Horizontal") * 0.1f;
          }
                
          // Q and E each move 4*0.1 = 0.4 units per frame along the camera's up axis.
          if (Input.GetKey(KeyCode.Q)) { transform.position += transform.up * climbSpeed * 0.1f; }
          if (Input.GetKey(KeyCode.E)) { transform.position -= transform.up * climbSpeed * 0.1f; }

          if (Input.GetKeyDown(KeyCode.End))
          {
          }

    }

    
}
