/*
 * Publishes itself through a static field and caps the frame rate at 60 on Awake.
 */
using UnityEngine;

public class FrameManager : MonoBehaviour
{

    public static FrameManager instance;

    void Awake()
    {

        instance = this;
        SetFrame();
    }

    public void SetFrame()
    {

        // Vsync is turned off so the target frame rate takes effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;

    }
}
