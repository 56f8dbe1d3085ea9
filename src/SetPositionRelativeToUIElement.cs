/*
 * Each frame, while a parent UI element is set, moves this object onto that element's position,
 * then shifts it by pos.x and pos.y and sets z to 0.
 */
using UnityEngine;

public class SetPositionRelativeToUIElement : MonoBehaviour
{
	public GameObject parentUIElement;
    public Vector3 pos;

    private Vector3 correctedPos;

    #region MonoBehaviour Methods

    // Use this for initialization
    void Start()
    {
        correctedPos = new Vector3();
    }

    // Update is called once per frame
    void Update()
    {
        
		if (parentUIElement != null)
		{
			NGUIMath.OverlayPosition(this.transform, parentUIElement.transform);
			
			correctedPos = this.transform.position;
			correctedPos.Set(correctedPos.x + pos.x, correctedPos.y + pos.y, 0);
	        this.transform.position = correctedPos;
		}

    }

    #endregion
	
	/// <summary>
	/// Stops the tracking, so the object stays where it was last placed.
	/// </summary>
	public void unbindUIElement()
	{
		parentUIElement=null;
	}
}
