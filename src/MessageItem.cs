/*
 * A short-lived message label: when enabled it plays its open sound and shows the last text given
 * to RefreshUI, and it switches itself off after just over two seconds.
 */
using UnityEngine;

public class MessageItem : MonoBehaviour 
{
    private Transform tr;

    private UILabel m_messageLabel;

    private string m_meg = string.Empty;

    float time;

	void Awake () 
    {
        tr = transform;
        m_messageLabel = TsTools.FindChildCom<UILabel>(tr, "MessageLabel");
	}

    private void OnEnable()
    {
        if (GetComponent<LMPlaySound>())
        {
            SoundManager.Instance.PlaySound(GetComponent<LMPlaySound>().OpenClip );
        }
        // RefreshUI may run before Awake has found the label, so the stored text is applied again
        // here.
        RefreshUI(m_meg); 
        time = 0f;
    }

	// Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // time resets on each enable, so every showing lasts a little over 2 s of scaled time.
        if (time > 2f)
        {
            gameObject.SetActive(false);
            time = 0f;
        }
    }

    public void RefreshUI(string p_meg)
    {
        m_meg = p_meg;
        if (m_messageLabel != null)
        {
            m_messageLabel.text = m_meg;
        }
    }
}
