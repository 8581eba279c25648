/*
 * Lets the player drag a horizontal strip of characters, spaced 1.5 units apart, by touch or mouse
 * and flick it so it keeps gliding. Each stage raycasts against layerToHit. BeginTouch records the
 * strip's start and the hit point, and MovingTouch moves the strip by the offset of the hit point.
 * EndingTouch turns the last step into a glide target, which LingerForce eases toward each frame.
 * Both movement paths clamp x between 1.5 and -scrollLimitRight, and all input is ignored while
 * GameMaster reports a purchase.
 */
using UnityEngine;

public class CharacterScrollingController : MonoBehaviour {
    public LayerMask layerToHit;
    public Transform scrollingObject;
    /// <summary>
    /// Shared by the touch and mouse paths, so only one press starts a drag at a time.
    /// </summary>
    private bool mousePressOnce;
    private bool isLingerForce;
    private float startingScrollPos;
    private float initialTouchPos;
    private Vector3 posToGo;
    /// <summary>
    /// Last drag target, kept so EndingTouch can measure how far the strip still trails it.
    /// </summary>
    private Vector3 posToGoTouch;
    Ray ray;

    private float scrollLimitRight;

    void Start()
    {
        // With 5 characters this is 5*1.5-1.5 = 6, so the strip stops at x -6, which is the slot
        // SetPosition uses for index 4.
        scrollLimitRight = (GameMaster.instance.allCharacter.Count * 1.5f) - 1.5f;
    }
    public void SetPosition(int currentCharacter)
    {
        // Centres the given index by shifting the strip to -1.5 times it; index 2 gives x -3.
        scrollingObject.localPosition = new Vector3(-(currentCharacter * 1.5f), 0, 0);
    }

    void Update()
    {
        // Also pauses a running glide, because LingerForce is skipped too.
        if (GameMaster.instance.Purchasing) return;
        TouchController();
        MouseController();
        LingerForce();
    }

    void OnEnable()
    {
    }

    void TouchController()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    if (!mousePressOnce)
                    {
                        BeginTouch(touch.position);
                        mousePressOnce = true;
                    }
                    break;
                case TouchPhase.Moved:
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    posToGoTouch = posToGo;
                    EndingTouch(touch.position);
                    mousePressOnce = false;
                    break;
            }

            // Runs every frame while held, including the Began frame, so dragging does not depend
            // on the empty Moved case.
            if (mousePressOnce)
            {
                MovingTouch(touch.position);
            }
        }
    }

    void MouseController()
    {
        if (Input.GetMouseButtonDown(0)   )
        {
            if (!mousePressOnce)
            {
                BeginTouch(Input.mousePosition);
                mousePressOnce = true;
                // Returns on the press frame, so the first move happens on the next frame.
                return;
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            EndingTouch(Input.mousePosition);
            mousePressOnce = false;
        }

        if (mousePressOnce)
        {
            MovingTouch(Input.mousePosition);
        }
    }

    void BeginTouch(Vector2 position)
    {
        ray = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;
        // A press that misses layerToHit keeps the old start values and does not stop a glide,
        // although mousePressOnce is still set.
        if (Physics.Raycast(ray, out hit, 1000, layerToHit))
        {
            startingScrollPos = scrollingObject.localPosition.x;
            initialTouchPos = hit.point.x;
            isLingerForce = false;
        }
    }

    void MovingTouch(Vector2 position)
    {
        ray = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000, layerToHit))
        {
            // The strip moves by the hit point's offset reversed. For example, starting at x 0, a
            // hit first at 2 that moves to 1 gives a target of 0 - (1 - 2) = 1.
            float posToGoX = startingScrollPos - (hit.point.x - initialTouchPos);
            posToGo = new Vector3(posToGoX, 0, 0);
            posToGoTouch = posToGo;
            // Covers a fifth of the gap per frame. The clamp below lets the strip pass the first
            // slot by one spacing.
            scrollingObject.localPosition = Vector3.Lerp(scrollingObject.localPosition, posToGo, 0.2f);

            if (scrollingObject.localPosition.x >= 1.5f)
            {
                scrollingObject.localPosition = new Vector3(1.5f, 0, 0);
            }
            else if (scrollingObject.localPosition.x <= -scrollLimitRight)
            {
                scrollingObject.localPosition = new Vector3(-scrollLimitRight, 0, 0);
            }
        }
    }

    void EndingTouch(Vector2 position)
    {
        ray = Camera.main.ScreenPointToRay(position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000, layerToHit))
        {
            posToGo = posToGoTouch;
            // The gap between the strip and the last drag target. For example, a strip at -2.0
            // with a target of -2.3 gives 0.3, which is above 0.1, so the glide target becomes
            // -2.0 - 3 = -5.0.
            float lastSpeed = scrollingObject.localPosition.x - posToGo.x;
            if (Mathf.Abs(lastSpeed) > 0.1f)
            {
                posToGo = new Vector3(scrollingObject.localPosition.x - (lastSpeed * 10), 0, 0);
                isLingerForce = true;
            }
            else
            {
                // A slow release resets the target to zero and stops gliding.
                posToGo = Vector3.zero;
                isLingerForce = false;
            }
        }
    }

    void LingerForce()
    {
        if (isLingerForce)
        {
            // Closes 10% of the gap each frame, stays active after reaching the target, and uses
            // the same clamps as dragging.
            scrollingObject.localPosition = Vector3.Lerp(scrollingObject.localPosition, posToGo, 0.1f);

            if (scrollingObject.localPosition.x >= 1.5f)
            {
                scrollingObject.localPosition = new Vector3(1.5f, 0, 0);
            }
            else if (scrollingObject.localPosition.x <= -scrollLimitRight)
            {
                scrollingObject.localPosition = new Vector3(-scrollLimitRight, 0, 0);
            }
        }
    }

}
