/*
 * Reassigns every material's shader under a GameObject, including inactive children, to whatever
 * Shader.Find returns for the same shader name, covering renderer shared materials and UI Graphic
 * materials.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShaderHelper
{
    public static void ShaderGetback(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        Renderer[] rendererList = go.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer renderer in rendererList)
        {
            foreach (Material mat in renderer.sharedMaterials)
            {
                if (mat != null)
                {
                    // Editing sharedMaterials changes the material assets themselves, so every
                    // object using them sees the new shader.
                    mat.shader = Shader.Find(mat.shader.name);
                }
            }
        }
        Graphic[] widgetList = go.GetComponentsInChildren<Graphic>(true);

        foreach (Graphic widget in widgetList)
        {
            if (widget.material)
                widget.material.shader = Shader.Find(widget.material.shader.name);
        }
    }
}
