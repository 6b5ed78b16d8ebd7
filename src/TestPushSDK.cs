/*
 * Initialises the push SDK and logs the token. Each button click schedules a local notification
 * 100 seconds ahead.
 */
using UnityEngine;
using UnityEngine.UI;
public class TestPushSDK : MonoBehaviour {


    /// <summary>
    /// Start does not look this up, so it must be assigned in the inspector or AddListener throws.
    /// </summary>
    public Button button;

	// Use this for initialization
	void Start () {
		Debug.Log ("start init sdk");
		try
		{
			PushSdkUtil.initPushSDK();
		}
		catch(System.Exception e)
		{
			Debug.Log("error in init:" + e.Message);
		}
		Debug.Log ("token:" + PushSdkUtil.getToken());
        button.onClick.AddListener(click);
		Debug.Log ("end init sdk");
	}


	// Update is called once per frame
	void Update () {
	
	}

    void click() 
    {
        Debug.Log("push click");
        Debug.Log("push token:" + PushSdkUtil.getToken());
        string msg = "hello world";
        // Ticks modulo 100 gives ids 0 to 99, so a click may reuse an id and replace that earlier
        // notification.
        PushSdkUtil.localNotify("" + System.DateTime.Now.Ticks % 100, msg, 100);
        Debug.Log("push token:" + PushSdkUtil.getToken());
    }
}
