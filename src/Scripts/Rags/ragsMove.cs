/*
 * Removes a rag when the player presses inside its rendered bounds during play. On a hit, the
 * "pins" child is moved out to this object's parent, and the rag's collider and renderer are
 * turned off. A swipe sound plays, and dust is emitted at the rag if its collider was still on.
 * Awake picks out the "pins" and "ragCat" children by name and keeps the rag's original local
 * scale in ragsCatScale.
 */
using UnityEngine;

public class ragsMove : MonoBehaviour
{
    private GameObject cameraUI;
    internal GameObject pins;
    internal GameObject rag;
    private GameObject buttonTurnLeft;
    private GameObject buttonTurnRight;
    private GameObject buttonBonus;
    private level script;
    internal Vector3 ragsCatScale;
    private int i;
    private Vector3 worldPoint;
    internal bool click;
    

    void Awake()
    {
        cameraUI = GameObject.Find("cameraUI");
        buttonTurnLeft = GameObject.Find("buttonTurnLeft");
        buttonTurnRight = GameObject.Find("buttonTurnRight");
        buttonBonus = GameObject.Find("buttonBonus");
        script = GameObject.Find("scripts").GetComponent<level>();
		// get pins and rag
        for(i = 0; i < transform.childCount; i++)
        {
            // When several children share one of these names, the last one found wins.
            if (transform.GetChild(i).name == "pins")
            {
                pins = transform.GetChild(i).gameObject;
            }
            else if (transform.GetChild(i).name == "ragCat")
            {
                rag = transform.GetChild(i).gameObject;
                ragsCatScale = rag.transform.localScale;
            }
        }
        click = false;
    }

    void Update()
    {
        if(click == false && Input.GetMouseButton(0) && script.crushed == false && script.finish == false && script.pause == false)
        {
            // Until statistics.tappedToRags reaches 1, rags anywhere respond. After that, only
            // rags whose collider bottom is above buttonZone respond.
            if (collider2D.bounds.min.y > script.buttonZone.transform.position.y || script.statistics.tappedToRags < 1)
            {
                worldPoint = cameraUI.camera.ScreenToWorldPoint(Input.mousePosition);
                // The hit test uses the renderer's bounds, not the collider. The edges count as
                // inside, except the bottom edge.
                if (renderer.bounds.max.x >= worldPoint.x && renderer.bounds.min.x <= worldPoint.x)
                {
                    if (renderer.bounds.max.y >= worldPoint.y && renderer.bounds.min.y < worldPoint.y)
                    {
                        // Pins get reparented before the rag is hidden, which takes them out of
                        // the rag's hierarchy. Their scale becomes 1 on x and y, with z set to 0.
                        pins.transform.parent = transform.parent;
                        pins.transform.localScale = new Vector3(1f, 1f);
                        // click and the dust are tied to the collider still being on. Once it is
                        // off, click stays false, so later presses over the bounds run this block
                        // again and play the sound again.
                        if (collider2D.enabled == true)
                        {
                            click = true;
                            script.dustOld.transform.position = transform.position;
                            script.dustOld.particleEmitter.Emit();
                        }
                        collider2D.enabled = renderer.enabled = false;
                        script.sfx.audio.PlayOneShot(script.clip.ragsSwipe[Random.Range(0, script.clip.ragsSwipe.Length)]);
                    }
                }
            }
        }
    }
}
