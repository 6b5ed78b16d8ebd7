/*
 * Start binds Canvas/Button to a handler and initialises Adjust. Each click sends a 1.0 CNY pay
 * event under a random order id.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestAdjustSDK : MonoBehaviour {
    Button button;
    void Start () {
        button =GameObject.Find("Canvas/Button").GetComponent<Button>();
        button.onClick.AddListener(loginClick);
        AdjustSdkUtil.init();
    }

    void loginClick() 
    {
		// The integer overload excludes the upper bound, so ids run from 1 to 99999.
		string orderId = "" + UnityEngine.Random.RandomRange(1, 100000);
		AdjustSdkUtil.tracePayEvent (orderId, 1.0f, "CNY");
		Debug.Log("Adjust orderId:" + orderId);
    }
}
