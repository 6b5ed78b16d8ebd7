/*
 * Shows a wonder's name, optional tag, alliance emblem and countdown. Refresh finds the table row
 * whose position string matches the point, resets the widgets, and, when extDataStr looks like a
 * JSON object, parses it to set the emblem, colours and timer. SecondChanged is hooked to the
 * game's per-second event while the object is enabled. It rewrites the timer from the parsed
 * finishTime and does nothing when there is no parsed data.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.UI;

public class WonderHeadObj : MapHeadObjBase {
    [SerializeField]
    protected UILabel WonderName;

    [SerializeField]
    protected UILabel Timer;

    [SerializeField]
    protected Color Fighting;
    [SerializeField]
    protected Color Peaceing;

    [SerializeField]
    protected GameObject AllianceIcon;
    [SerializeField]
    protected UISprite Guild1;
    [SerializeField]
    protected UISprite Guild2;
    
    private ExtData _extData;

    // 刷新头顶信息
    public override void Refresh() {
        List<WonderData> config = TableTool.GetTableData<WonderData>(TableType.WonderData);
        // A point at x=120, y=340 matches the row whose position is "120,340". If no row matches,
        // the name is left empty.
        WonderData wData = config.Find(item => item.position == string.Format("{0},{1}", PointInfo.x, PointInfo.y));
        bool isPeaceTime = false;

        // Resetting before parsing means a point without ext data shows no timer, and
        // SecondChanged stops updating it.
        _extData = null;
        AllianceIcon.SetActive(false);
        this.Timer.gameObject.SetActive(false);
        this.Timer.text = string.Empty;
        if (!string.IsNullOrEmpty(PointInfo.extDataStr) && PointInfo.extDataStr.StartsWith("{"))
        {
            //解析数据
            _extData = JsonAnalysis.GetOjb<ExtData>(PointInfo.extDataStr);

            // The emblem is shown only when base, totem and colour are all positive.
            if (_extData.a_base > 0 && _extData.a_totem > 0 && _extData.a_color > 0)
            {
                AllianceIcon.SetActive(true);
                // Base and colour are packed into one id. For example, base 3 with colour 5 gives
                // 35.
                var baseSprite = LMAlianceIcon.GetNameByType(2, _extData.a_base * 10 + _extData.a_color);
                var totemSprite = LMAlianceIcon.GetNameByType(1, _extData.a_totem);

                Guild1.spriteName = totemSprite;
                Guild2.spriteName = baseSprite;
            }
            
            // State 0 means peace, and any other value uses the fighting colour. Without ext data,
            // isPeaceTime stays false, so the name also takes the fighting colour.
            isPeaceTime = _extData.state == 0;
            this.Timer.gameObject.SetActive(true);
            this.Timer.color = isPeaceTime ? Peaceing : Fighting;
            SecondChanged();
        }

        this.WonderName.color = isPeaceTime ? Peaceing : Fighting;
        if (string.IsNullOrEmpty(PointInfo.tag))
        {
            this.WonderName.text = wData != null ? LanguageString.String(wData.name) : string.Empty;
        }
        else
        {
            this.WonderName.text = wData != null ? string.Format("[{0}]", PointInfo.tag) + LanguageString.String(wData.name) : string.Empty;
        }        
    }

    void OnEnable()
    {
        Game.Instance.FrameSec += SecondChanged;
    }

    private void SecondChanged()
    {
        if (_extData == null)
        {
            return;
        }
        var timeSpan = TimeUtil.ConverIntToDateTime(_extData.finishTime) - GlobalData.GetServerDateTime();
        var totalSeconds = timeSpan.TotalSeconds;
        // Clamping makes the timer show zero after finishTime. CeilToInt rounds a partial second
        // up, so 2.3 seconds shows as 3.
        if (totalSeconds < 0)
        {
            totalSeconds = 0;
        }
        var time = TimeTransition.GetTime(Mathf.CeilToInt((float)totalSeconds));
        this.Timer.text = StringUtils.Format("{0} {1}", LanguageString.String("wonder_ui_003"), time);
    }

    void OnDisable()
    {
        Game.Instance.FrameSec -= SecondChanged;
    }
}
