using UnityEngine;
using UnityEngine.UI;

public class devicename : MonoBehaviour {
    public Text deviceName;

	// Use this for initialization
	void Start () {
        // Shows whatever name the operating system reports for this device.
        deviceName.text=SystemInfo.deviceName;

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
