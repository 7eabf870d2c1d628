using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Mouse yaw turns this object; pitch tilts the pivot child.
/// </summary>
public class ThirdPersonCamera2 : MonoBehaviour {

	public Camera cam;
	public Transform lookAt;
	public Transform camTransform;
	public float distance = 10f;
	public float currentX;
	public float sensitivityX = 4f;
	public float sensitivityY = 1f;
	public float currentY = 10f;
	private const float Y_ANGLE_MIN = 0f;
	private const float Y_ANGLE_MAX = 50f;
	public GameObject pivot;

	public bool jumpable;
	[Range(0f, 10f)] [SerializeField] private float m_TurnSpeed = 1.5f;   // How fast the rig will rotate from user input.
    [SerializeField] private float m_TurnSmoothing = 0.0f;                // How much smoothing to apply to the turn input, to reduce mouse-turn jerkiness
    
    [SerializeField] private float m_TiltMax = 75f;                       // The maximum value of the x axis rotation of the pivot.
    [SerializeField] private float m_TiltMin = 45f;                       // The minimum value of the x axis rotation of the pivot.
    [SerializeField] private bool m_VerticalAutoReturn = false;

	float m_LookAngle;                    // The rig's y axis rotation.
    float m_TiltAngle;                    // The pivot's x axis rotation.
    const float k_LookDistance = 100f;
    Vector3 m_PivotEulers;
    Quaternion m_PivotTargetRot;
    Quaternion m_TransformTargetRot;
    const float k_GroundRayLength = 1.1f;



	// Use this for initialization
	void Start () {
		
		if(cam == null)
		{
			cam = Camera.main;
		}
		
		// Without an assigned camera, Camera.main is used, which needs a camera tagged MainCamera.
		camTransform = cam.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Holding BackQuote frees and shows the cursor; every other frame locks and hides it
		// again.
		if(Input.GetKey(KeyCode.BackQuote))
		{
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
		}
		else
		{
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
		}
		HandleRotationMovement();
		// Scrolling slides the camera along its local X axis, 10 units per axis unit, with no
		// limit on its position.
		cam.transform.localPosition += new Vector3(Input.GetAxis("Mouse ScrollWheel"), 0, 0) * 10;
	}
	
	void HandleRotationMovement()
	{
		// No rotation while time is paused.
		if (Time.timeScale < float.Epsilon)
			return;
		
		// Read the user input
		var x = CrossPlatformInputManager.GetAxis("Mouse X");
		// Negated here and subtracted again below, so tilt rises with Mouse Y.
		var y = -CrossPlatformInputManager.GetAxis("Mouse Y");
		
		// Adjust the look angle by an amount proportional to the turn speed and horizontal input.
		m_LookAngle += x*m_TurnSpeed;
		
		// Rotate the rig (the root object) around Y axis only:
		m_TransformTargetRot = Quaternion.Euler(0f, m_LookAngle, 0f);
		
		// With auto-return, tilt comes straight from this frame's input: y of 0.5 gives -22.5 with
		// TiltMin 45. Otherwise it accumulates within -45..75.
		if (m_VerticalAutoReturn)
		{
			// For tilt input, we need to behave differently depending on whether we're using mouse or touch input:
			// on mobile, vertical input is directly mapped to tilt value, so it springs back automatically when the look input is released
			// we have to test whether above or below zero because we want to auto-return to zero even if min and max are not symmetrical.
			m_TiltAngle = y > 0 ? Mathf.Lerp(0, -m_TiltMin, y) : Mathf.Lerp(0, m_TiltMax, -y);
		}
		else
		{
			// on platforms with a mouse, we adjust the current angle based on Y mouse input and turn speed
			m_TiltAngle -= y*m_TurnSpeed;
			// and make sure the new value is within the tilt range
			m_TiltAngle = Mathf.Clamp(m_TiltAngle, -m_TiltMin, m_TiltMax);
		}
		
		// Tilt input is applied to the pivot (the child of this object)
		m_PivotTargetRot = Quaternion.Euler(m_PivotEulers.x, m_PivotEulers.y - 90f, m_TiltAngle);
		
		// m_PivotEulers is never set in this class, so the pivot's target is (0, -90, tilt),
		// tilting about local Z.
		if (m_TurnSmoothing > 0)
		{
			// The factor is m_TurnSmoothing times deltaTime: 5 at 60 fps moves about 0.083 of the
			// way per frame.
			pivot.transform.localRotation = Quaternion.Slerp(pivot.transform.localRotation, m_PivotTargetRot, m_TurnSmoothing * Time.deltaTime);
			transform.localRotation = Quaternion.Slerp(transform.localRotation, m_TransformTargetRot, m_TurnSmoothing * Time.deltaTime);
		}
		else
		{
			// The zero default snaps straight to the target rotation.
			pivot.transform.localRotation = m_PivotTargetRot;
			transform.localRotation = m_TransformTargetRot;
		}
		
	}
}
