/*
 * Makes a star pulse in 0.8 second cycles. It shrinks for the first half of each cycle, grows
 * during the second half, and then snaps back to its original scale.
 */
using UnityEngine;

public class starPulse : MonoBehaviour
{
    private float scaleTime;
    private float currentScaleTime;
    private float step;
    private Vector2 scaleFrom;
    private Vector2 scaleTo;
    private Vector2 newScale;
	
    void Start()
    {
        scaleTime = currentScaleTime = 0.8f;
        newScale = scaleFrom = transform.localScale;
        scaleTo = new Vector2(transform.localScale.x * 0.9f, transform.localScale.y * 0.9f);
        // The step is one fifteenth of a 10% shrink on x and is used for both axes. At 60 fps each
        // 0.4 s half is 24 frames, so a scale of 1 shrinks to about 0.84 and then grows back.
        step = (scaleFrom.x - scaleTo.x) / 15f;
    }

    void Update()
    {
        currentScaleTime -= Time.deltaTime;
        // The reset restores the exact start scale, which removes any drift caused by uneven frame
        // counts in the two halves.
        if (currentScaleTime <= 0f)
        {
            transform.localScale = scaleFrom;
            newScale = scaleFrom;
            currentScaleTime = scaleTime;
        }
        else if (currentScaleTime < scaleTime * 0.5f)
        {
            newScale.Set(newScale.x + step, newScale.y + step);
            transform.localScale = newScale;
        }
        else
        {
            newScale.Set(newScale.x - step, newScale.y - step);
            transform.localScale = newScale;
        }
    }
}
