/*
 * Binds a login button and a text field found on the Canvas, initialises Facebook, and on login
 * shows the token's user id and token string.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestFacebookSDK : MonoBehaviour {

	public Button loginButton;
	public Text text;

	// Use this for initialization
	void Start () {
		// These public fields are overwritten by the scene lookup here, whatever was assigned in
		// the inspector.
		loginButton = GameObject.Find("Canvas/FacebookLogin").GetComponent<Button>();
		loginButton.onClick.AddListener (loginClick);


		text = GameObject.Find ("Canvas/FacebookLog").GetComponent<Text> ();

		FacebookSdkUtil.init ();
	}

	void Update () {
	
	}

	void loginClick() {
		FacebookSdkUtil.login (loginDelegate);
	}

	void loginDelegate() {
		var aToken = FacebookSdkUtil.accessToken;
		text.text = aToken.UserId + " "+ aToken.TokenString;
	}
}
