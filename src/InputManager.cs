/*
 * Turns pointer input into button presses. Each frame it reads mouse or touch input and raycasts
 * at the pointer's world position against the mask. When that hits a collider tagged "Button", it
 * enlarges the object slightly and keeps it as the held button. The press reaches guiManager only
 * on release, after the scale is restored, so each held press ends in one GUIManager.ButtonPressed
 * call with the object's name. GUIManager.disableTouch blocks new presses but never the release of
 * one already held.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public GUIManager guiManager;
    /// <summary>
    /// -1 sets every bit, so by default the raycast tests colliders on all layers.
    /// </summary>
    public LayerMask mask = -1;
    public bool useTouch;
    private RaycastHit2D hit;
    private Vector3 inputPos;
    private Vector3 tempPos;
    /// <summary>
    /// The button currently held down, or null when none is; every release path checks it, so
    /// ButtonReleased only runs with a held button.
    /// </summary>
    private Transform button;

    // Update is called once per frame
    private void Update()
    {
        if (useTouch)
        {
            GetTouches();
        }
        else
        {
            GetClicks();
        }
    }

    void GetClicks()
    {
        inputPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        inputPos.z = 0;

        // A zero direction with 0.1 distance only finds colliders at the pointer point itself
        // instead of casting along a line.
        hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);

        if (Input.GetMouseButtonDown(0))
        {
            if (hit.collider != null)
            {
                if (!GUIManager.disableTouch)
                {
                    ButtonPressed(hit.transform);
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Sliding off onto no collider at all while the button is held counts as a release, so
            // the GUI action still fires.
            if (hit.collider == null && button)
            {
                ButtonReleased();
            }
        }
        else if (Input.GetMouseButtonUp(0) && button)
        {
            ButtonReleased();
        }
    }

    private void GetTouches()
    {
        foreach (Touch touch in Input.touches)
        {
            inputPos = Camera.main.ScreenToWorldPoint(touch.position);
            inputPos.z = 0;

            if (touch.phase == TouchPhase.Began)
            {
                hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
                if (hit.collider != null)
                {
                    if (!GUIManager.disableTouch)
                    {
                        ButtonPressed(hit.transform);
                    }
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                hit = Physics2D.Raycast(inputPos, new Vector2(0, 0), 0.1f, mask);
                if (hit.collider == null && button)
                {
                    ButtonReleased();
                }
            }
            else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
            {
                if (button)
                {
                    ButtonReleased();
                }
            }
        }
    }

    private void ButtonPressed(Transform b)
    {
        // Colliders without the "Button" tag are ignored and no press is held.
        if (b.tag != "Button")
        {
            return;
        }
        button = b;
        tempPos = button.localScale;
        // ButtonReleased subtracts the same 0.015, so a button returns to its size, e.g. 1.0
        // becomes 1.015 and then 1.0 again.
        tempPos.x += 0.015f;
        tempPos.y += 0.015f;
        button.localScale = tempPos;
    }
    void ButtonReleased()
    {
        tempPos = button.localScale;
        tempPos.x -= 0.015f;
        tempPos.y -= 0.015f;
        button.localScale = tempPos;
        guiManager.ButtonPressed(button.gameObject.name);
        button = null;
    }
}
