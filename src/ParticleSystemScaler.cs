/*
 * Rescales this object and all child particle systems, including inactive ones, whenever scale
 * changes, multiplying by the ratio to the last applied scale.
 */
using UnityEngine;

public class ParticleSystemScaler : MonoBehaviour
{
    private ParticleSystem[] particles;
    public float scale = 1;
    float preScale = 1;
   
    void Update()
    {
        if(scale != preScale && scale > 0)
        {
            // Using the ratio keeps changes cumulative: going from 1 to 2 applies ×2, then 2 to 3
            // applies ×1.5, for ×3 overall. Values at or below 0 are ignored.
            changeScale(scale / preScale);
            preScale = scale;
        }           
    }

	void Awake ()
    {
        particles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
    }

    void changeScale(float doScale)
    {                
        gameObject.transform.localScale *= doScale;
        if(particles != null)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].startSize *= doScale;
                particles[i].startSpeed *= doScale;
                particles[i].gravityModifier *= doScale;
            }
        }
    }
}
