/*
 * Moves ObjGoing around ObjCenter along a circle or a rectangle in the XY plane, taking RoundTime
 * seconds per lap. While Going is true, FixedUpdate advances CurrentAngle in degrees, wraps it
 * into 0–360, and turns it into an offset. For a circle the offset is polar. For a rectangle it is
 * a point on the edge facing that angle, moving linearly along that edge.
 */
using UnityEngine;
/// <summary>
/// 绕圈
/// </summary>
[ExecuteInEditMode]
public class ZUIGoingAround : MonoBehaviour
{
    public enum EdgeFrame
    {
        Cirle,
        Rect
    }

    public EdgeFrame FrameType;

    /// <summary>
    /// Awake falls back to this object's own transform when this is left empty.
    /// </summary>
    public Transform ObjCenter;
    
    /// <summary>
    /// Unity unit(Cirle)
    /// </summary>
    [Header("Unity unit(Cirle)")]
    public float Radius = 1;
   /// <summary>
   /// Unity unit(Rect)
   /// </summary>
    [Header("Unity unit(Rect)")]
    public float width = 1;
    public float height = 1;
     /// <summary>
    /// Time of one round
   /// </summary>
    [Header("Time of one round")]
    public float RoundTime = 1;
   
    /// <summary>
    /// Direction of Moving
    /// </summary>
    public bool Clockwise = true;
    /// <summary>
    /// Walking automatically at begining
    /// </summary>
    public bool GoWhenStart = true;
    public Transform ObjGoing;
    /// <summary>
    /// Serialized, so the starting point can be set in the Inspector: 0 is the +X side and 90 is
    /// the +Y side.
    /// </summary>
    public float CurrentAngle;
    float curRadian;
    public bool Going {   get; private set; }

    void Awake()
    {
        if (ObjCenter == null)
        {
            ObjCenter = transform;
        }
    }
    void Start()
    {
        // Resetting here means Go called before Start is undone unless GoWhenStart is set.
        Going = false;
        if (GoWhenStart)
        {    
            Go(); 
        }
    }
    
    public void Go()
    {
        Going = true;
    }

    public void Pause()
    {
        Going = false;
    }
    void FixedUpdate()
    {
        if (Going)
        {
  
            Vector3 pos = ObjCenter.position;
            float Radian = 2 * Mathf.PI;
            if (!Clockwise)
            {
                // The step is 360*fixedDeltaTime/RoundTime degrees; e.g. a 0.02 s step with
                // RoundTime 2 gives 3.6 degrees.
                CurrentAngle += Radian * Time.fixedDeltaTime / RoundTime * 180 / Mathf.PI;
            }
            else
            {
                CurrentAngle -= Radian * Time.fixedDeltaTime / RoundTime * 180 / Mathf.PI;
            }
            // Subtracting or adding a single 360 keeps the angle in range only while one step is
            // under 360 degrees.
            if (CurrentAngle > 360)
            {
                CurrentAngle -= 360;
            }
            if (CurrentAngle < 0)
            {
                CurrentAngle += 360;
            }

            curRadian = Mathf.PI * (CurrentAngle) / 180;
            float OffX = 0, OffY = 0;
            if (FrameType == EdgeFrame.Cirle)
            {
                OffX = Radius * Mathf.Cos(curRadian);
                OffY = Radius * Mathf.Sin(curRadian);
            }
            else if (FrameType == EdgeFrame.Rect)
            {
                float XRadian = curRadian;
                // Four 90-degree sectors centred on the axes map to the edges: right 315–45, top
                // 45–135, left 135–225 and bottom 225–315.
                if (curRadian > 2 * Mathf.PI-Mathf.PI/4 || curRadian <= Mathf.PI / 4)
                {
                    // Angles above 315 are shifted down by a full turn so the right edge runs
                    // continuously from -45 to 45; e.g. 350 becomes -10.
                    XRadian = curRadian <=  Mathf.PI / 4 ? curRadian : curRadian -2* Mathf.PI;
                    OffX = width / 2;
                    // At +-45 degrees, 4/PI * PI/4 = 1, so the offset reaches +-height/2, the
                    // corner.
                    OffY = height * 0.5f * 4 / Mathf.PI * XRadian;
                }
                else if (curRadian > Mathf.PI / 4 && curRadian <=2* Mathf.PI/4+Mathf.PI / 4)
                {
                    // At 90 degrees XRadian is 0, giving the middle of the top edge; at 135 it is
                    // π/4, giving -width/2, the top-left corner.
                    XRadian = curRadian -1* Mathf.PI/2;
                    // The top and bottom edges use width for their length, the left and right
                    // edges height.
                    OffX = -width * 0.5f * 4 / Mathf.PI * XRadian;
                    OffY = height / 2;
                }
                else if (curRadian > 2 * Mathf.PI / 4+ Mathf.PI / 4 && curRadian <=4* Mathf.PI/4+Mathf.PI / 4)
                {
                    XRadian = curRadian - 2*Mathf.PI/2;
                    OffX = -width / 2;
                    // At 180 degrees the point is the middle of the left edge; moving toward 225
                    // brings it to -height/2, the bottom-left corner.
                    OffY = -height * 0.5f * 4 / Mathf.PI * XRadian;
                }
                else if (curRadian > 4 * Mathf.PI / 4 + Mathf.PI / 4 && curRadian <= 6 * Mathf.PI / 4 + Mathf.PI / 4)
                {
                    XRadian = curRadian - 3 * Mathf.PI / 2;
                    // At 315 degrees this gives +width/2, the bottom-right corner, where the right
                    // edge's sector begins.
                    OffX = width * 0.5f * 4 / Mathf.PI * XRadian;
                    OffY = -height / 2;
                }
            }

            Vector3 objPos = pos + new Vector3(OffX, OffY, 0);
            // Keeps ObjGoing's own depth, so only X and Y follow the path.
            objPos.z = ObjGoing.position.z;
          
                ObjGoing.position = objPos;

        }

    }
    
    /// <summary>
    /// Only clears the references; ObjGoing stays wherever it last was.
    /// </summary>
    void OnDestroy()
    {
        ObjCenter = null;
        ObjGoing = null;
    }
}
