/*
 * Runs a rope-swinging ball. Holding the mouse button extends a rope toward a point found by a
 * diagonal raycast, then shortens a distance joint to pull the ball in. Releasing the button drops
 * the rope into a higher-drag free fall. FixedUpdate pushes the ball while drawLine and the static
 * isStarted flag are set. Triggers award points and switch off the touched object's colliders, and
 * hitting a block ends the game.
 */
using UnityEngine.UI;
using UnityEngine;

public class Ball2D : MonoBehaviour
{

    private Rigidbody2D  _rigidbody;
    private DistanceJoint2D _distanceJoint;
    private LineRenderer _lineRenderer;
    private Transform _transform;

    public LayerMask lm;
    private float speed      = 25.0f;
    private float pullForce  = 1.0f;
    private bool  drawLine;
    /// <summary>
    /// Static, so all Ball2D instances share it; it is cleared on Awake, setBallReady and game
    /// over.
    /// </summary>
    public  static bool  isStarted;
    private bool  isAttached;
    private Vector3 anchorPoint;
    private Vector3 targetPoint;
    /// <summary>
    /// Distance the rope tip has travelled toward anchorPoint since the last press; it is reset to
    /// zero on each new press.
    /// </summary>
    private float length;
    /// <summary>
    /// Compared with the joint distance to choose the pull rate.
    /// </summary>
    private float minY;
    private float onRopeDrag  = 0.2f;
    private float freeFallDrag  = 0.4f;

	// Camera following
	private Transform cameraTransform;

	// Recursive Images Tracker.
	public RawImage crossMiniIconGo; 
	// xMini Icon GameObject
	private Vector3 crossMiniIconGoPosition;

    private void Awake() {
        _rigidbody     = GetComponent<Rigidbody2D>();
        _distanceJoint = GetComponent<DistanceJoint2D>();
        _lineRenderer  = GetComponent<LineRenderer>();
        _transform     = GetComponent<Transform>();

		// Camera following
		cameraTransform = Camera.main.transform;

        drawLine = true;
        isStarted = false;

		// Recursive Images Tracker
		crossMiniIconGoPosition = crossMiniIconGo.transform.position;
    }

    // Update is called once per frame
	void Update()
	{
		// Camera following
		cameraTransform.position = this.transform.position + new Vector3(-0.185f,0.7f,-4.25f);

		// Keeps the drawn rope on the moving ball; it sits before the early returns, so it also
		// runs in menus and during ads.
		if (isAttached) {
			_lineRenderer.SetPosition(0, _transform.position);
			_lineRenderer.SetPosition(1, anchorPoint);
		}

		if(GameManager.Instance.gameState == GameState.Menu ||
			GameManager.Instance.gameState == GameState.EndGame||
			RateUs.instance.IS_RATE_US_ACTIVE
		) {
			return;
		}

		if (AdvertisementManager.instance.inView) {
			return;
		}

		// Only re-aims once play has started, so the first press keeps the anchor hooked by
		// SetForStart.
		if (Input.GetMouseButtonDown(0) && isStarted) {

			length = 0f;
			SetAnchorPoint();
			drawLine = true;
			_lineRenderer.enabled = true;
			isAttached = false;
		}

		if (Input.GetMouseButton(0)) {

			if(!isStarted){
				isStarted = true;
				UIManager.Instance.hideTutorialAndBestScoreText();
			}

			if (isAttached) {
				// Reels in 2 units per second while the distance exceeds minY and 1 unit per
				// second otherwise; at 60 fps that is about 0.033 or 0.017 per frame.
				float curDistance = _distanceJoint.distance;

				if(curDistance > minY){
					curDistance -= pullForce * 2.0f * Time.deltaTime;
				} else {
					curDistance -= pullForce * 1.0f * Time.deltaTime;
				}

				_distanceJoint.distance = curDistance;
			} else {
				// The tip advances 25 units per second from the ball toward the anchor. With an
				// anchor 10 units away, after 0.36 s the tip is at 9, within 1 unit, so it snaps
				// and attaches.
				length += speed*Time.deltaTime;
				targetPoint = (anchorPoint - _transform.position).normalized * length + _transform.position;
				if ((targetPoint - anchorPoint).magnitude <= 1f) {
					targetPoint = anchorPoint;
					SetAnchor(targetPoint);
				}
				_lineRenderer.SetPosition(0,_transform.position);
				_lineRenderer.SetPosition(1,targetPoint);
			}
		}

		if(Input.GetMouseButtonUp(0)) {
			
			// Release raises drag from 0.2 to 0.4, but isAttached stays set until the next press
			// clears it.
			_distanceJoint.enabled = false;
			drawLine = false;
			_lineRenderer.enabled = false;
			_rigidbody.drag = freeFallDrag;
		}

	}

    private void FixedUpdate() {
        if (drawLine && isStarted) {
            // Applies a constant force of (3, 9) every physics step.
            _rigidbody.AddForce(new Vector2(1f,3f) * 3.0f);
        }
    }

    /// <summary>
    /// Hooks the joint to the first hit on layers lm within 100 units along (1,1). minY comes from
    /// the joint's current distance, and isAttached is set even without a hit.
    /// </summary>
    private void SetAnchor() {
        _distanceJoint.enabled = true;
        RaycastHit2D hit = Physics2D.Raycast(this.transform.position, new Vector2(1f,1f), 100f, lm);
        if (hit.collider != null) {
            anchorPoint = hit.point;
            _distanceJoint.connectedAnchor = hit.point;
            isAttached = true;
        }
        minY = _distanceJoint.distance;

        isAttached = true;
    }

    /// <summary>
    /// Runs when the extending rope reaches its target. minY becomes the anchor's height above the
    /// ball, and drag drops to the on-rope value.
    /// </summary>
    private void SetAnchor(Vector3 pos) {
        _distanceJoint.enabled = true;
        _distanceJoint.connectedAnchor = pos;
        isAttached = true;
        minY = pos.y - _transform.position.y;
        _rigidbody.drag = onRopeDrag;
    }

    /// <summary>
    /// If nothing is hit, the previous anchorPoint is kept and the rope extends toward it.
    /// </summary>
    private void SetAnchorPoint() {
        RaycastHit2D hit = Physics2D.Raycast(this.transform.position, new Vector2(1f,1f), 100f, lm);
        if (hit.collider != null) {
            anchorPoint = hit.point;
        }
    }

    public void SetForStart(int specificXPos) {
        Vector3 startPos = GameManager.Instance.getBallStartPosition(specificXPos);
        this.transform.position = startPos;
        SetAnchor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // No pickups are awarded after game over.
        if(GameManager.Instance.gameState == GameState.EndGame) {
            return;
        }

        if(other.CompareTag("Wall"))
        {
            Debug.Log(" $$$ Hit the wall.");
            GameManager.Instance.changeBackground();
            ScoreManager.Instance.getLevelBonus();

            // The Wall component sits on the trigger's parent, which switches its colliders off.
            other.transform.parent.gameObject.GetComponent<Wall>().setWallCollidersActiveOrDeactivate(false);

        } else if(other.CompareTag("Bonus")) {
            Debug.Log(" $$$ Get Bonus");
            ScoreManager.Instance.getBonus();

            other.transform.parent.gameObject.GetComponent<Bonus>().setBonusCollidersActiveOrDeactivate(false);
        } else if(other.CompareTag("ExtraBonus")) {
            ScoreManager.Instance.getSpecialBonus();

            other.transform.parent.gameObject.GetComponent<Bonus>().setBonusCollidersActiveOrDeactivate(false);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Only counts while play is running. The score is cast to int for analytics before the
        // ball is deactivated.
        if(collision.gameObject.CompareTag("Blocks") && isStarted)
        {
			Debug.Log ("GameOver");

            isStarted = false;
            isAttached = false;
            GameManager.Instance.gameState =GameState.EndGame;
            UIManager.Instance.SetEndPanel(ScoreManager.Instance.score);
            AnaliticManager.instance.MaxScores((int)ScoreManager.Instance.score);
            _lineRenderer.enabled = false;

            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the ball as attached before SetForStart repositions and hooks it.
    /// </summary>
    public void setBallReady(int specificXPos) {
		_lineRenderer.enabled = true;
        isStarted = false;
        isAttached = true;
        drawLine = true;

        SetForStart(specificXPos);
   }

	/// <summary>
	/// Performs one frame of Update's held-button logic, so it has to be called each frame to keep
	/// reeling or extending.
	/// </summary>
	public void doFirstTouch(){

		if(!isStarted){
			isStarted = true;
			UIManager.Instance.hideTutorialAndBestScoreText();

			Debug.Log (" $$$ GameStarted.");
		}

		if (isAttached) {
			float curDistance = _distanceJoint.distance;

			if(curDistance > minY){
				curDistance -= pullForce * 2.0f * Time.deltaTime;
			} else {
				curDistance -= pullForce * 1.0f * Time.deltaTime;
			}

			_distanceJoint.distance = curDistance;
		} else {
			length += speed*Time.deltaTime;
			targetPoint = (anchorPoint - _transform.position).normalized * length + _transform.position;
			if ((targetPoint - anchorPoint).magnitude <= 1f) {
				targetPoint = anchorPoint;
				SetAnchor(targetPoint);
			}
			_lineRenderer.SetPosition(0,_transform.position);
			_lineRenderer.SetPosition(1,targetPoint);
		}
	}
}
