/*
 * Scrolls the camera upward each frame through CameraChase. While in game it climbs at a speed
 * that grows with the score, and outside the game that speed only decays. The target is never
 * allowed to trail more than cameraChaseBuffer below the player. Awake sets the static instance,
 * so the last CameraBehaviour to wake is the one it refers to.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour {

    public Transform playerPos;
    public Transform playerRotation;
    public Transform cameraRotatePivot;

    /// <summary>
    /// The height the camera eases toward. It starts at the camera's own y and only ever grows.
    /// </summary>
    private float cameraChasePos;
    /// <summary>
    /// Kept between frames so the climb speed can decay after the status leaves InGame.
    /// </summary>
    private float cameraChaseSpeed;

    private float round;

    public float cameraChaseBuffer = 7;

    public static CameraBehaviour instance { get; private set; }

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        cameraChasePos = this.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
        CameraChase();
	}

    /// <summary>
    /// Eases toward the player's height only when the player is above the camera, never downward.
    /// </summary>
    void CameraFollowPlayer()
    {

        if (playerPos.position.y > this.transform.position.y)
        {
            Vector3 posToGo = new Vector3(this.transform.position.x, playerPos.position.y, this.transform.position.z);
            this.transform.position = Vector3.Lerp(this.transform.position, posToGo, 0.9f * Time.deltaTime);
        }
    }

    void CameraChase()
    {
        if (GameMaster.instance.PauseGame) return;
        if (GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.InGame)
        {
            if (GameMaster.instance.CurrentScore > 1)
            {
                // The speed is 0.5 plus score/100 units per second, capped at 3: a score of 50
                // gives 1.0, and 250 or more gives 3. The climb starts only once the score exceeds
                // 1.
                cameraChaseSpeed = (0.5f + (GameMaster.instance.CurrentScore / 100f));
                if (cameraChaseSpeed >= 3) cameraChaseSpeed = 3;
                cameraChasePos = cameraChasePos + (cameraChaseSpeed * Time.deltaTime);
            }
        }
        else if (cameraChaseSpeed > 0)
        {
            // Outside the game the speed loses about 30% per second and snaps to 0 below 0.2. This
            // branch does not advance cameraChasePos.
            cameraChaseSpeed -= (cameraChaseSpeed * 0.3f * Time.deltaTime);
            if (cameraChaseSpeed < 0.2f) cameraChaseSpeed = 0;
        }

        // Runs in every status and lifts the target so the player is at most cameraChaseBuffer
        // above it. For example, with the player at y 20 and the default buffer of 7, a target
        // below 13 becomes 13.
        if (cameraChasePos < playerPos.position.y - cameraChaseBuffer)
        {
            cameraChasePos = playerPos.position.y - cameraChaseBuffer;
        }

        Vector3 posToGo = new Vector3(this.transform.position.x, cameraChasePos, this.transform.position.z);
        // Each frame closes about 1.3 times deltaTime of the remaining gap, so the camera lags
        // smoothly behind the target.
        this.transform.position = Vector3.Lerp(this.transform.position, posToGo, 1.3f * Time.deltaTime);
    }

    void CameraAutoRotate()
    {
        cameraRotatePivot.rotation = Quaternion.Lerp(cameraRotatePivot.rotation, playerRotation.rotation , 0.2f);
        if (cameraRotatePivot.eulerAngles.y > 30 && cameraRotatePivot.eulerAngles.y < 300)
        {
            cameraRotatePivot.eulerAngles = new Vector3(0, 30, 0);
        }
        else if (cameraRotatePivot.eulerAngles.y > 50 && cameraRotatePivot.eulerAngles.y < 330)
        {
            cameraRotatePivot.eulerAngles = new Vector3(0, 330, 0);
        }
    }

    void CameraRotate()
    {
        // Maps tilt to -50 per unit of x acceleration and truncates to one decimal: 0.237 gives
        // -11.85, then -118.5 becomes -118, so the result is -11.8.
        round = Input.acceleration.x * -50;
        round = (int)(round * 10f) / 10f;

        if (cameraRotatePivot.eulerAngles.y > 20 && cameraRotatePivot.eulerAngles.y < 30)
        {
            cameraRotatePivot.eulerAngles = new Vector3(cameraRotatePivot.eulerAngles.x, 20, cameraRotatePivot.eulerAngles.z);
        }
        else if (cameraRotatePivot.eulerAngles.y < 340 && cameraRotatePivot.eulerAngles.y > 330)
        {
            cameraRotatePivot.eulerAngles = new Vector3(cameraRotatePivot.eulerAngles.x, 340, cameraRotatePivot.eulerAngles.z);
        }

    }

   
    void OnGUI()
    {
    }
}
