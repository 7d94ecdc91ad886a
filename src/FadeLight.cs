/*
 * Dims lightToDim from intensity 4 at Awake down to 0 over maxTime seconds. InverseLerp with
 * swapped bounds gives 1 at the start and 0 at the end, and clamps after that.
 */
using UnityEngine;

public class FadeLight : MonoBehaviour 
{    
    // Attach this script as a parent to the light you want to fade
    
    // Gradually dim the light from full intensity to zero
    public Light lightToDim;          
    private float mEndTime, mStartTime;
        
    public float maxTime = 30f;
    
    void Awake () 
    {
        // Work out the end time in real time
        mStartTime = Time.time;
        mEndTime = mStartTime + maxTime;           
    }
    
    void Update () 
    {
        if (lightToDim)
        {
            lightToDim.intensity = Mathf.InverseLerp(mEndTime, mStartTime, Time.time)*4f;
        }
    }
}
