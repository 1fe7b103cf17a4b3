/*
 * An Image with two exclusive modes, gray and blur. Turning a mode on builds a new material from
 * its named shader and turns the other mode off. Turning it off resets the material to null only
 * when the other mode is also off.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("ZUI/OverSystem/ZUIImage", 3)]
public class ZUIImage : Image
{
    [SerializeField][SetPropertyAttribute("Gray")]
    private bool gray = false;
    [SerializeField]
    [SetPropertyAttribute("Blur")]
    private bool blur = false;

    [SerializeField]
    private float evtAlphaThresholdToSet = 1f;
    
    public bool Gray
    {
        get { return gray; }
        set
        {
            gray = value;
            if (gray)
            {
                blur = false;
                var shader = Shader.Find("Tower/UI/Transparent Colored Gray Stencil");
                var mat = new Material(shader);
                mat.name = "UIGray";
                material = mat;
            }
            else
            {
                if (!blur)
                    material = null;
            }
        }
    }

    public bool Blur
    {
        get { return blur; }
        set
        {
            blur = value;
            if (blur)
            {
                gray = false;
                var shader = Shader.Find("Tower/UI/Blur");
                var mat = new Material(shader);
                mat.name = "UIBlur";
                material = mat;
            }
            else
            {
                if (!gray)
                    material = null;
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Applies the serialized alpha threshold for raycast hits.
        eventAlphaThreshold = evtAlphaThresholdToSet;
        // Reassigns the current flag through its setter so the material matches the serialized
        // flags; when both are set, gray wins.
        if (Gray)
        {
            Gray = Gray;
        }
        else
        {
            Blur = Blur;
        }
    }
}
