using UnityEngine;
using DG.Tweening;
/// <summary>
/// Looping scale tween that starts each time the object is enabled. times of -1 loops forever.
/// </summary>
public class Shake : MonoBehaviour {
    public float duration;
    public bool randomDuration = true;
    [Range(1, 10)]
    public float YS = 1f;
    [Range(1,10)]
    public float XS = 1f;
    [Range(1,10)]
    public float total = 1f;
    public bool shakeY;
    public bool shakeX;
    public int times = -1;


    private void OnEnable()
    {
        
        // A tween left from an earlier enable is killed, so loops never stack.
        transform.DOKill();
        // With both axes set, total is used on all axes; with one axis set only that axis scales.
        // randomDuration changes only the duration.
        if (shakeX && shakeY)
        {
            if (randomDuration)
            {
                // The random duration is between 0.8 and 1.2 times duration, which lets several
                // shaking objects drift out of step.
                transform.DOScale(total, Random.Range(duration * 0.8f, duration * 1.2f)).SetLoops(times);
            }
            else
            {
                transform.DOScale(total, duration).SetLoops(times);
            }
        }
        else if (shakeX && !shakeY)
        {
            if (randomDuration)
            {
                transform.DOScaleX(XS, Random.Range(duration * 0.8f, duration * 1.2f)).SetLoops(times);
            }
            else
            {
                transform.DOScaleX(XS, duration).SetLoops(times);
            }
        }
        else if (shakeY && !shakeX)
        {
            if (randomDuration)
            {
                transform.DOScaleY(YS, Random.Range(duration * 0.8f, duration * 1.2f)).SetLoops(times);
            }
            else
            {
                transform.DOScaleY(YS, duration).SetLoops(times);
            }
        }
        
    }
    

}
