/*
 * Holds the game's sound clips on one persistent object. The first instance to run Start keeps
 * itself across scene loads and destroys later copies, and after 2 seconds its audiosource starts
 * playing its assigned clip. The static PlaySound methods play one-shot clips on this object's
 * AudioSource. They do nothing while no instance exists, so callers such as Menu need no null
 * checks.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {
    public static SoundsManager instance;

    public AudioClip Pick;

    public AudioClip LoadPanel;

    public AudioClip Put;

    public AudioClip KeySound;

    public AudioClip InvokeTool;

    public AudioClip OpenTool;

    public AudioClip Back;

    public AudioClip OpenDoor;

    public AudioClip Congratulations;
    public AudioClip Bubble;

    public AudioSource audiosource;
    /// <summary>
    /// This volume scale is passed to PlayOneShot and stays 1, since nothing here changes it.
    /// PlaySound_Pick leaves it out and plays at the default scale.
    /// </summary>
    private float gameSound = 1f;
    void Start() {
        if (instance == null) {
            instance = this;
        }
        // A copy in a later scene finds a different instance and removes itself before
        // DontDestroyOnLoad, so only the first one survives.
        if (instance != this) {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);

        // This uses the audiosource field, while the other methods fetch the source with
        // GetComponent. Both act on the same source only when the field points at this object's
        // AudioSource.
        audiosource.PlayDelayed(2);
    }

    public void PauseMusic() {
        GetComponent<AudioSource>().Pause();
    }

    public void PlayMusic() {
        GetComponent<AudioSource>().Play();
    }

    public static void PlaySound_Pick() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Pick);
    }

    public static void PlaySound_LoadPanel() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.LoadPanel, instance.gameSound);

    }
    public static void PlaySound_PutOrDoor() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Put, instance.gameSound);

    }

    public static void PlaySound_Key() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.KeySound, instance.gameSound);
    }
    public static void PlaySound_UseTool() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.InvokeTool, instance.gameSound);
    }


    public static void PlaySound_OpenTool() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.OpenTool, instance.gameSound);
    }

    public static void PlaySound_Back() {
        if (instance == null)
            return;
        //返回音效

        instance.GetComponent<AudioSource>().PlayOneShot(instance.Back, instance.gameSound);
    }

    public static void PlaySound_OpenDoor() {
        if (instance == null) return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.OpenDoor, instance.gameSound);
    }

    public static void PlaySound_Congratulation() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Congratulations, instance.gameSound);
        //庆祝音乐
        Debug.Log("con");
    }

    public static void PLaySound_Bubble() {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Bubble, instance.gameSound);
    }
    /// <summary>
    /// Plays any clip the caller supplies at the shared volume scale.
    /// </summary>
    public static void PlayAClicp(AudioClip au) {
        if (instance == null)
            return;
        instance.GetComponent<AudioSource>().PlayOneShot(au, instance.gameSound);
    }
}
