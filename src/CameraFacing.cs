/*
 * Billboard that turns this object every frame so its forward axis points along the camera's back
 * direction, or along the camera's forward with reverseFace set, using a camera-rotated axis as
 * the up hint.
 */
using UnityEngine;

public class CameraFacing : MonoBehaviour
{

    public enum Axis { up, down, left, right, forward, back };
    private Camera referenceCamera;
    public bool reverseFace = false;
    public Axis axis = Axis.up;
    
    public Vector3 GetAxis(Axis refAxis)
    {
        switch (refAxis)
        {
            case Axis.down:
                return Vector3.down;
            case Axis.forward:
                return Vector3.forward;
            case Axis.back:
                return Vector3.back;
            case Axis.left:
                return Vector3.left;
            case Axis.right:
                return Vector3.right;
        }

        //default is Vector3.up
        return Vector3.up;
    }

    void Awake()
    {
        // referenceCamera is private and is set nowhere else, so it is always Camera.main as found
        // at Awake.
        if (!referenceCamera)
            referenceCamera = Camera.main;
    }
    void Update()
    {
        var targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
        // Up hint is the chosen axis rotated into camera space, so Axis.up gives the camera's own
        // up.
        var targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);
        
        transform.LookAt(targetPos, targetOrientation);
    }
}
