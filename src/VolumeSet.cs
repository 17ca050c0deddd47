/*
 * Binds a slider to the volume of a SoundsManager audio source. The source is picked half a second
 * after Start, or on the first change if that comes sooner.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSet : MonoBehaviour {
    
    private Slider slider;
    private AudioSource audiosource;

    public int game1BG0;
	// Use this for initialization
	void Start () {
        slider = GetComponent<Slider>();
        slider.onValueChanged.AddListener(ChangeVolume);
        Invoke("SetsAudiosource",0.5f);

    }
    void ChangeVolume(float value)
    {

        // A change before the delayed assignment looks the source up at once.
        if (audiosource == null)
        {
            SetsAudiosource();
        }
        audiosource.volume = value;
        
    }
    void SetsAudiosource()
    {
        // A game1BG0 of 0 picks the manager's audiosource field; any other value picks the first
        // AudioSource component on the manager's object.
        if (game1BG0==0)
        {
            audiosource = SoundsManager.instance.audiosource;
        }
        else
        {
            audiosource = SoundsManager.instance.GetComponent<AudioSource>();
        }
        
    }
}
