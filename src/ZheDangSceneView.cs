/*
 * A popup that slides its sprite to the right from x = -1488 at 5 units per second. After 0.8
 * seconds it calls TruePosFunc, then keeps sliding for 2.3 seconds more before hiding itself
 * through UINodeManager.
 */
using UnityEngine;

public class ZheDangSceneView : PopupPanel 
{
    public UISprite m_sprite;

	void Awake () 
    {
	}


    /// <summary>
    /// A value of -1 or below marks a finished phase. InitZheDangScene arms both phases.
    /// </summary>
    float m_moveTime1 = -1;
    float m_moveTime2 = -1;
    public GetTruePosition TruePosFunc;
    
    public override void Start()
    {
       
        InitZheDangScene();
    }

    public void InitZheDangScene()
    {
        m_moveTime1 = 0.8f;
        m_moveTime2 = 2.3f;

        if (m_sprite != null)
        {
            m_sprite.transform.localPosition = new Vector3(-1488, 0, 0);

        }
    }

	// Update is called once per frame
	void Update () 
    {
        if (m_moveTime1 > 0)
        {
            m_moveTime1 -= Time.deltaTime;
            if (m_moveTime1 < 0 && TruePosFunc != null)
            {
                TruePosFunc();
                m_moveTime1 = -1;
            }
            // m_sprite must be set, because Update moves it without a null check.
            m_sprite.transform.Translate(Vector3.right * Time.deltaTime * 5);
            
        }
        else if (m_moveTime2 > 0)
        {
            m_moveTime2 -= Time.deltaTime;
            // The hide request is made only on the frame the timer crosses zero, since later
            // frames fail the outer check.
            if (m_moveTime2 < 0)
            {
                UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.ZheDangSceneView, 1);
            }
            m_sprite.transform.Translate(Vector3.right * Time.deltaTime * 5);
        }
	}
}
