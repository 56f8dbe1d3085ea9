/*
 * Breaks a plank into its child pieces when the player presses on it during play. Awake records
 * each child's start pose. The press then hides the plank and its collider, shows the pieces back
 * at those poses and throws them downward with random spin. The click flag makes this happen once.
 */
using UnityEngine;

public class plankDestroy : MonoBehaviour
{
    private GameObject cameraUI;
    private Vector3 mouseWorldPos;
    private Vector2 clickPos;
    private Vector2 newSize;
    private Vector2 prevSize;
    internal bool click;
    internal bool pressed;
    private level lvl;

    private int i;
    internal Vector3[] plankPartsPos;
    internal Quaternion[] plankPartsRotation;
    
    void Awake()
    {
        pressed = click = false;
        cameraUI = GameObject.Find("cameraUI");
        // prevSize is twice the world bounds. newSize keeps that width but sets the height to 2,
        // which gives a taller hit box for the press test.
        prevSize.Set(collider2D.bounds.size.x * 2, collider2D.bounds.size.y * 2);
        newSize.Set(collider2D.bounds.size.x * 2, 2f);
        lvl = GameObject.Find("scripts").GetComponent<level>();
        // Poses are stored by child index, so the children must not be reordered between Awake and
        // the break.
        plankPartsPos = new Vector3[transform.childCount];
        plankPartsRotation = new Quaternion[transform.childCount];
        for (i = 0; i < plankPartsPos.Length; i++)
        {
            plankPartsPos[i] = transform.GetChild(i).position;
            plankPartsRotation[i] = transform.GetChild(i).rotation;
        }
    }

    void Update()
    {
        if (Input.GetMouseButton(0) && click == false && lvl.finish == false && lvl.crushed == false)
        {
            // Until statistics.tappedToPlank reaches 1, a plank anywhere can be pressed. After
            // that, only planks whose bottom is above buttonZone respond.
            if (collider2D.bounds.min.y > lvl.buttonZone.transform.position.y || lvl.statistics.tappedToPlank < 1)
            {
                mouseWorldPos = cameraUI.camera.ScreenToWorldPoint(Input.mousePosition);
                clickPos.Set(mouseWorldPos.x, mouseWorldPos.y);
                // The collider is set to newSize only for the OverlapPoint test and set to
                // prevSize right after, whether or not the press hit.
                GetComponent<BoxCollider2D>().size = newSize;
                if (collider2D == Physics2D.OverlapPoint(clickPos))
                {
                    click = true;
                    renderer.enabled = collider2D.enabled = false;
                    for (i = 0; i < transform.childCount; i++)
                    {
                        transform.GetChild(i).renderer.enabled = true;
                        transform.GetChild(i).position = plankPartsPos[i];
                        transform.GetChild(i).rotation = plankPartsRotation[i];
                        // The pieces fall at 1 to 2 units per second. The integer Random.Range
                        // gives a spin from -250 to 249, since its upper bound is excluded.
                        transform.GetChild(i).rigidbody2D.velocity = new Vector2(0f, Random.Range(-2f, -1f));
                        transform.GetChild(i).rigidbody2D.angularVelocity = Random.Range(-250, 250);
                    }
                    lvl.sfx.audio.PlayOneShot(lvl.clip.plankDestroy[Random.Range(0, lvl.clip.plankDestroy.Length)]);
                }
                GetComponent<BoxCollider2D>().size = prevSize;
            }
        }
    }
}
