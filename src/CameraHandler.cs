/*
 * Moves the main camera each frame. On touch devices other than WebGL it reads touches; otherwise
 * it reads the mouse. Either input can change the field of view. The camera then eases toward one
 * of four fixed height, distance and pitch presets around the main character, and finally a short
 * random shake is added. The mode comes from DfUserData at Start and is saved back there whenever
 * OnBtnCam cycles it. The shake must run after updateCamPos, which resets the position from its
 * own smoothed value each frame, so shake offsets never build up.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class CameraHandler : MonoBehaviour {

	private Camera cam;
	/// <summary>
	/// Touch offsets are pinch distances in pixels, while the mouse offset is the scroll axis, so
	/// the factors differ by a hundredfold.
	/// </summary>
	private static readonly float ZoomSpeedTouch = 0.1f;
	private static readonly float ZoomSpeedMouse = 10;
	private static readonly float[] ZoomBounds = new float[]{30f, 100f};
	/// <summary>
	/// Static, so the zoom level carries over to later instances, whose Awake applies it.
	/// </summary>
	private static float memFieldOfView = 70f;
	private Vector3 lastPanPosition;
	private int panFingerId;
	private bool wasZoomingLastFrame;
	private Vector2[] lastZoomPositions;
	public CharNav myFighterNav;
	private int camMode;
	private AudioSource aud1;
	private AudioClip audioClipClick;
	private Vector3 camPos0 = new Vector3 (0, 16, -5);
	private Vector3 camPos1 = new Vector3 (0, 14, -9);
	private Vector3 camPos2 = new Vector3 (0, 10, -13);
	private Vector3 camPos3 = new Vector3 (0, 6, -15);
	private Vector3 camAng0 = new Vector3 (75, 0, 0);
	private Vector3 camAng1 = new Vector3 (60, 0, 0);
	private Vector3 camAng2 = new Vector3 (40, 0, 0);
	private Vector3 camAng3 = new Vector3 (20, 0, 0);
	private Vector3 followPos = new Vector3 (0, 0, 0);
	private Vector3 followPos2 = new Vector3 (0, 8, -13);
	private Vector3 followAng2 = new Vector3 (20, 0, 0);
	private Vector3 lastMainCharPos = new Vector3 (0, 0, 0);
	public float shakeTimer;
	public float shakeAmount = 1000.0f;

	private void Awake() {
		cam = Camera.main;
		cam.fieldOfView = memFieldOfView;
	}

	// Use this for initialization
	void Start () {	
		camMode = DfUserData.Instance.OptionCamera;
		initSound ();
	}

	// Update is called once per frame
	void Update () {
		if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer) {
			HandleTouch();
		} else {
			HandleMouse();
		}
		updateCamPos ();
		updateShakeCamera ();
	}

	private void HandleTouch() {
		switch(Input.touchCount) {
		case 1: // Panning
			wasZoomingLastFrame = false;
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				lastPanPosition = touch.position;
				panFingerId = touch.fingerId;
			}else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved) {
				PanCamera(touch.position);
			}
			break;
		case 2: // Zooming
			Vector2[] newPositions = new Vector2[]{Input.GetTouch(0).position, Input.GetTouch(1).position};
			// The first two-finger frame only records the positions, so the zoom does not jump
			// from stale points.
			if (!wasZoomingLastFrame) {
				lastZoomPositions = newPositions;
				wasZoomingLastFrame = true;
			} else {
				var newDistance = Vector2.Distance(newPositions[0], newPositions[1]);
				var oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]);
				// Example: fingers moving from 200 to 250 pixels apart give offset 50, so the
				// field of view shrinks by 5 (zoom in).
				var offset = newDistance - oldDistance;
				ZoomCamera(offset, ZoomSpeedTouch);
				lastZoomPositions = newPositions;
			}
			break;
		default: 
			// Any other finger count ends the pinch, so the next pinch starts fresh.
			wasZoomingLastFrame = false;
			break;
		}
	}

	private void HandleMouse()
	{
		if (Input.GetMouseButtonDown(0))
		{
			lastPanPosition = Input.mousePosition;
		}
		else if (Input.GetMouseButton(0))
		{
			PanCamera(Input.mousePosition);
		}

		// check for scrolling to zoom the camera
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		ZoomCamera(scroll, ZoomSpeedMouse);
	}

	private void PanCamera(Vector3 newPanPosition)
	{

	}

	public void ZoomCamera(float offset, float speed)
	{
		if (offset == 0) {
			return;
		}
		// Example: field of view 70 with scroll 0.1 at speed 10 becomes 69; results stay within 30
		// to 100.
		cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - (offset * speed), ZoomBounds[0], ZoomBounds[1]);
		memFieldOfView = cam.fieldOfView;
	}



	public void ShakeCamera()
	{
		// Restarting sets the timer to 0.085 seconds rather than extending it.
		shakeTimer = 0.085f;
	}

	private void updateShakeCamera()
	{
		if (shakeTimer > 0)
		{
			// Each shaking frame shifts the camera by up to 0.3 units in the horizontal X and Z
			// plane.
			var r = Random.insideUnitCircle * 0.3f;
			Camera.main.transform.position += new Vector3(r.x, 0, r.y);
			shakeTimer -= Time.deltaTime;
		}
	}

	public void OnBtnCam() {
		playButtonClickSound ();
		camMode++;
		// Cycles through modes 0 to 3 and wraps back to 0.
		if (camMode >= 4) {
			camMode = 0;
		}
		DfUserData.Instance.OptionCamera = camMode;
	}


	void updateCamPos() {
		// Until a main character is found through MartialArtsSchoolShowdown on this object, the
		// camera keeps following the last known position.
		if (myFighterNav == null) {
			MartialArtsSchoolShowdown scr = GetComponent<MartialArtsSchoolShowdown> ();
			if (scr != null) {
				myFighterNav = scr.getMainChar ();
			}
		} else {
			lastMainCharPos = myFighterNav.transform.position;
		}
		// The rate 10 times deltaTime is about 0.17 per frame at 60 fps. Vector3.Lerp clamps it to
		// 1 on long frames, so the follow never overshoots.
		followPos = Vector3.Lerp (followPos, lastMainCharPos, 10.0f * Time.deltaTime);
		if (camMode == 0) {
			Vector3 goalPos = followPos + camPos0;
			followPos2 = Vector3.Lerp (followPos2, goalPos, 10.0f * Time.deltaTime);
			Camera.main.transform.localPosition = followPos2;
			// Angles ease five times more slowly than position, so mode switches tilt gradually.
			followAng2 = Vector3.Lerp (followAng2, camAng0, 2.0f * Time.deltaTime);
			Camera.main.transform.localEulerAngles = followAng2;
		} else if (camMode == 1) {
			Vector3 goalPos = followPos + camPos1;
			followPos2 = Vector3.Lerp (followPos2, goalPos, 10.0f * Time.deltaTime);
			Camera.main.transform.localPosition = followPos2;
			followAng2 = Vector3.Lerp (followAng2, camAng1, 2.0f * Time.deltaTime);
			Camera.main.transform.localEulerAngles = followAng2;
		} else if (camMode == 2) {
			Vector3 goalPos = followPos + camPos2;
			followPos2 = Vector3.Lerp (followPos2, goalPos, 10.0f * Time.deltaTime);
			Camera.main.transform.localPosition = followPos2;
			followAng2 = Vector3.Lerp (followAng2, camAng2, 2.0f * Time.deltaTime);
			Camera.main.transform.localEulerAngles = followAng2;
		} else {
			Vector3 goalPos = followPos + camPos3;
			followPos2 = Vector3.Lerp (followPos2, goalPos, 10.0f * Time.deltaTime);
			Camera.main.transform.localPosition = followPos2;
			followAng2 = Vector3.Lerp (followAng2, camAng3, 2.0f * Time.deltaTime);
			Camera.main.transform.localEulerAngles = followAng2;
		}
	}
	/// <summary>
	/// The clip may fail to load; playButtonClickSound checks for that before playing.
	/// </summary>
	private void initSound() {
		aud1 = gameObject.AddComponent<AudioSource>();
		audioClipClick = Resources.Load ("sound/btnclick") as AudioClip;
	}
	private void playButtonClickSound() {
		if (aud1 != null && audioClipClick != null) {
			aud1.clip = audioClipClick;
			aud1.Play ();
		}
	}
}
