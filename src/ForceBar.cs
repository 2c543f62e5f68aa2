/*
 * Pins a UI element over a world object each frame and fills its bar with the player's charged
 * force, hiding it once the player dies.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForceBar : MonoBehaviour
{
    public GameObject WorldObject;
    public RectTransform UI_Element;
    public RectTransform CanvasRect;

    public Image[] visuals;
    public PlayerBehaviour pB;
    
    // Start is called before the first frame update
    void Start()
    {
        pB = PlayerBehaviour.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 ViewportPosition = Camera.main.WorldToViewportPoint(WorldObject.transform.position);
        // Converts viewport coordinates to canvas-centered positions: with a 1920-wide canvas,
        // viewport x 0.75 gives 1440 - 960 = 480.
        Vector2 WorldObject_ScreenPosition = new Vector2(
        ((ViewportPosition.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f)),
        ((ViewportPosition.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f)));

        //now you can set the position of the ui element
        UI_Element.anchoredPosition = WorldObject_ScreenPosition;

        if(pB.alive)
        {
            Calculate();
        }
        else
        {
            Toggle(false);
        }
    }

    public void Calculate()
    {
        float newForce = pB.force;
        if(newForce > 0)
        {
            Toggle(true);
            // A force of 10 fills the bar; 5 fills half.
            visuals[1].fillAmount = newForce / 10;
        }
        else if(!Input.GetMouseButton(0) || !pB.grounded)
            {
                // Hides only at zero force with the mouse released or the player airborne, so
                // holding on the ground keeps the bar shown.
                Toggle(false);    
            }        
    }

    public void Toggle(bool value)
    {
        // visuals[0] stands for the state of all visuals.
        if(value == visuals[0].enabled)
        {
            return;
        }

        foreach(var v in visuals)
        {
            v.enabled = value;
        }
    }
}
