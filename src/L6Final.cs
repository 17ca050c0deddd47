/*
 * Animates the main camera's bloom intensity. Each frame it rises at finalIntensity/time per
 * second until it passes finalIntensity, which shows next. It then falls by 10 per second, and
 * once it drops below zero, last is hidden and this object is destroyed.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class L6Final : MonoBehaviour
{

    public GameObject last;
    public GameObject next;
    public float time = 1.8f;
    public float finalIntensity = 20;
    PostProcessingBehaviour ppb;

    private bool firstFinish;

    float intensity
    {
        get
        {
            var s = ppb.profile.bloom.settings;
            return s.bloom.intensity; ;
        }
    }

    private void Awake()
    {
        ppb = Camera.main.GetComponent<PostProcessingBehaviour>();
    }
    // Update is called once per frame
    void Update()
    {
        if (intensity < finalIntensity && !firstFinish)
        {
            // E.g. finalIntensity 20 and time 1.8 give about 11.1 per second, so the peak is
            // passed after roughly 1.8 s.
            ppb.profile.bloom.SetIntensity(intensity + finalIntensity / time * Time.deltaTime);
            if (intensity > finalIntensity)
            {
                firstFinish = true;
                next.SetActive(true);
            }
        }

        else if (firstFinish && intensity > 0)
        {
            ppb.profile.bloom.SetIntensity(intensity - Time.deltaTime*10);
        }
        else if (firstFinish && intensity < 0)
        {
            last.gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
