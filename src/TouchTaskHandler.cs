/*
 * Converts finished and ongoing touches from TouchDataInterpreter into game-level static events.
 * These are taps carrying the touched object's ID, one-shot directional swipes and live
 * directional swipes. Start subscribes the handlers and OnDestroy removes the same ones.
 * Cancellations are passed on as SwipeCancelled with no data. Tap and swipe targets come from a 2D
 * raycast at the touch's starting point, not where it ended.
 */
using UnityEngine;

public class TouchTaskHandler : MonoBehaviour {

    public delegate void TapDetected(int gameObjectInstanceID);
    public static event TapDetected OnTap;

    public delegate void SwipeDetected(int gameObjectInstanceID, Vector2 velocity, Vector2 initialPosition);
    public delegate void LiveSwipeDetected(Vector2 velocity, Vector2 initialPosition, Vector2 currentPosition);

	//one way swipes
    public static event SwipeDetected UpSwipe;
    public static event SwipeDetected DownSwipe;
    public static event SwipeDetected LeftSwipe;
    public static event SwipeDetected RightSwipe;

	//continous swipes
    public static event LiveSwipeDetected UpLiveSwipe;
    public static event LiveSwipeDetected DownLiveSwipe;
    public static event LiveSwipeDetected LeftLiveSwipe;
    public static event LiveSwipeDetected RightLiveSwipe;

    public delegate void TapCancelled();
    public static event TapCancelled SwipeCancelled;

	public LayerMask currentMask;

    /// <summary>
    /// Holds the cancel lambda so OnDestroy can unsubscribe the exact delegate that Start added; a
    /// newly written lambda would not match it.
    /// </summary>
    static TouchDataInterpreter.TouchEvent touchCancelledHandler;

    // Use this for initialization
    void Start() {
        // A mask value of 1 selects only layer 0, Unity's Default layer, for the raycast.
        currentMask = 1;
        TouchDataInterpreter.OnTouchComplete += OnReceiveTouch;
        TouchDataInterpreter.OnTouchMoved += OnMovedTouch;

        touchCancelledHandler = (CustomTouch touch) => { if (null != SwipeCancelled) { SwipeCancelled(); } };
        TouchDataInterpreter.OnTouchCancelled += touchCancelledHandler;
    }

    void OnDestroy() {
        TouchDataInterpreter.OnTouchComplete -= OnReceiveTouch;
        TouchDataInterpreter.OnTouchMoved -= OnMovedTouch;
        TouchDataInterpreter.OnTouchCancelled -= touchCancelledHandler;
    }

    private void OnMovedTouch(CustomTouch touch) {

        // Live swipes pass the current position as well as the start, so listeners can follow the
        // finger while it moves.
        switch (touch.getTouchDirection()) {
            case TouchDirection.Up:
                if (null != UpLiveSwipe) {
                    UpLiveSwipe(touch.getTouchVelocity(), touch.getInitialPosition(), touch.getCurrentPosition());
                }
                break;
            case TouchDirection.Down:
                if (null != DownLiveSwipe) {
                    DownLiveSwipe(touch.getTouchVelocity(), touch.getInitialPosition(), touch.getCurrentPosition());
                }
                break;
            case TouchDirection.Left:
                if (null != LeftLiveSwipe) {
                    LeftLiveSwipe(touch.getTouchVelocity(), touch.getInitialPosition(), touch.getCurrentPosition());
                }
                break;
            case TouchDirection.Right:
                if (null != RightLiveSwipe) {
                    RightLiveSwipe(touch.getTouchVelocity(), touch.getInitialPosition(), touch.getCurrentPosition());
                }
                break;
            case TouchDirection.None:
                Debug.LogError("Touch Swipe Direction was None.");
                break;
        }
    }

    private void OnReceiveTouch(CustomTouch touch) {
		object hit = getContactGameObjectID(touch.getInitialPosition());
		// An ID of 0 means the touch started over no collider on the masked layer.
		int id = hit == null ? 0 : (int)hit;

		if (touch.getTouchType() == TouchType.Tap) {
			if (null != OnTap) {
                    OnTap(id);
                
            }
		} else if (touch.getTouchType() == TouchType.Swipe) {

            // A finished swipe reports only its start position, together with the object hit
            // there.
            switch (touch.getTouchDirection()) {
                case TouchDirection.Up:
                    if (null != UpSwipe) {
                        UpSwipe(id, touch.getTouchVelocity(), touch.getInitialPosition());
                    }
                    break;
                case TouchDirection.Down:
                    if (null != DownSwipe) {
                        DownSwipe(id, touch.getTouchVelocity(), touch.getInitialPosition());
                    }
                    break;
                case TouchDirection.Left:
                    if (null != LeftSwipe) {
                        LeftSwipe(id, touch.getTouchVelocity(), touch.getInitialPosition());
                    }
                    break;
                case TouchDirection.Right:
                    if (null != RightSwipe) {
                        RightSwipe(id, touch.getTouchVelocity(), touch.getInitialPosition());
                    }
                    break;
                case TouchDirection.None:
                    Debug.LogError("Touch Swipe Direction was None.");
                	break;
            }
        }
    }

    private object getContactGameObjectID(Vector2 touchPosition) {

        // ScreenToWorldPoint runs with the camera switched to orthographic. Afterwards the camera
        // is set to perspective, whatever its earlier mode was.
        Camera.main.orthographic = true;
        Vector3 testPoint = Camera.main.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y, Camera.main.nearClipPlane));
        
        // With a zero direction, the raycast only finds a collider lying under the point itself,
        // within currentMask.
        RaycastHit2D hit = Physics2D.Raycast(testPoint, Vector2.zero, 50f, currentMask.value);

        Camera.main.orthographic = false;

        if (null != hit.collider) {
            return hit.transform.gameObject.GetInstanceID();
        }

        return null;
    }
}
