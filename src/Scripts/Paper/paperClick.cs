/*
 * Hides a paper object when the player presses on it during a level with paper attacks active. On
 * that press it sets the cat's speed with paper to 1, emits clouds under the cat and plays a
 * random paperDestroy clip. The click flag stops the same object from reacting twice.
 */
using UnityEngine;

public class paperClick : MonoBehaviour
{
    private GameObject cameraUI;
    private Vector3 mouseWorldPos;
    private Vector2 clickPos;
    internal bool click;
    private level lvl;

    void Awake()
    {
        click = false;
        cameraUI = GameObject.Find("cameraUI");
        lvl = GameObject.Find("scripts").GetComponent<level>();
    }
	
    void Update()
    {
        // The button state is polled every frame while it is held, so click is what keeps this
        // from repeating; finish, crushed and paperAttack on level gate the whole check.
        if (Input.GetMouseButton(0) && click == false && lvl.finish == false && lvl.crushed == false && lvl.paperAttack == true)
        {
            mouseWorldPos = cameraUI.camera.ScreenToWorldPoint(Input.mousePosition);
            clickPos.Set(mouseWorldPos.x, mouseWorldPos.y);
            // OverlapPoint yields one collider at the point, so the press counts only when that
            // collider is this object's own.
            if (collider2D == Physics2D.OverlapPoint(clickPos))
            {
                click = true;
                renderer.enabled = false;

                lvl.catSpeedWithPaper = 1f;

                // The clouds go to the cat's x and to the bottom edge of its renderer bounds.
                lvl.smallClouds.transform.position = new Vector3(lvl.catBasic.transform.position.x, lvl.catBasic.renderer.bounds.min.y);
                lvl.smallClouds.particleEmitter.Emit();

                lvl.sfx.audio.PlayOneShot(lvl.clip.paperDestroy[Random.Range(0, lvl.clip.paperDestroy.Length)]);
            }
        }
    }
}
