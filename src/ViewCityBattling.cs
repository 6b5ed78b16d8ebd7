/*
 * Three-second progress popup. Update adds elapsed time to percentValue, shows percentValue
 * divided by 3 as a percent label and a circle fill, and hides itself once past 3 seconds.
 * OnEnable resets it to zero on each show.
 */
using UnityEngine;

public class ViewCityBattling : PopupPanel {
    private float percentValue;
    public UILabel m_LabelPercent;
    public UISprite m_CirclePercent;
    public void OnEnable()
    {
        percentValue = 0;
        UpdateShow();
       
    }
    void UpdateShow()
    {
        float percent = percentValue / 3;
        // The percent is truncated; for example, 1.5 seconds gives 0.5, shown as "50%".
        m_LabelPercent.text = ((int)(percent * 100)).ToString() + "%";
        m_CirclePercent.fillAmount = percent;
    }
    void Update () {
        percentValue += Time.deltaTime;
        if (percentValue > 3)
        {
            CloseView();
        }
        else
        {
            UpdateShow();
        }
        
	}

    public static void ShowCityBattling()
    {
           
            UINodeManager.Instance.ShowUINodes<ViewCityBattling>(UIMANAGE_MUTEX.UIMANAGE_ViewCityBattling, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f, false);

    }

   

    void CloseView()
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_ViewCityBattling, 5.0f);
    }
}
