/*
 * Runs the hero detail popup: a tabbed set of PageBaseRpgHero pages, a base-info view, a rotatable
 * 3D hero model and previous/next arrows. The static ShowHeroDetailInfo overloads open the node
 * through UINodeManager and call Init, which loads the hero's RpgHeroData row and shows the model.
 * Start then fills the base, property and skill views. Tab toggles drive ChangePanel, which shows
 * one page and feeds it the current data. The arrows step an index into GlobalData's hero list and
 * rerun Init and the fill steps through UpdateDetail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄详细信息
/// </summary>
public class ViewHeroDetail : PopupPanel
{
    private Transform _tsHeroDetail;
    public Transform TsHeroDetail { get { return _tsHeroDetail; } }
    private UIToggle _skillTog;
    private UIButton _btnPre;
    private UIButton _btnNext;

    private EmTabType _curTabType;
    private int _heroId;
    private common.UserHero userHeroData;
    private SpinWithMouse _dragHero;
    private ViewShowHeroModel _viewModel;
    /// <summary>
    /// Read by ViewHeroDetailEquipInfo.Refresh and handed to its child views as their update
    /// callback; nothing in this class assigns it.
    /// </summary>
    public static Action<EmHeroOption, common.UserHero> OnUpdateHero;
    /// <summary>
    /// Set by every Init call. The base-info and equipment views read it to switch to preview
    /// behaviour.
    /// </summary>
    public static Boolean Preview;

    private Transform _tabs;
    private Transform _pages;
    private Dictionary<EmTabType, PageBaseRpgHero> _dicPanels;

    /// <summary>
    /// Set only when the view is opened from a bag item. Its index positions the hero in
    /// GlobalData's hero list for the arrows.
    /// </summary>
    private ViewHeroBagItemBase _curItem;
    private int _curIndex;
    public static ViewHeroDetail Instance = null;
    private ViewHeroDetailSkillInfo _viewSkillInfo;
    private RpgHeroData _characterData;
    private ViewHeroDetailPropInfo _viewPropInfo;
    private Transform _tsSkillInfo;
    private ViewHeroDetailBaseInfo _viewBaseInfo;
    private string _heroDesc = string.Empty; //英雄的描述
    void Awake()
    {
        // Only one detail view is tracked; OnDestroy clears the reference.
        Instance = this;
        _tsHeroDetail = transform.Find("HeroDetail");
        _dragHero = transform.Find("DragHero").GetComponent<SpinWithMouse>();
        _tabs = TsTools.FindChildCom<Transform>(_tsHeroDetail, "Tabs");
        _pages = TsTools.FindChildCom<Transform>(_tsHeroDetail, "Pages");
        _btnPre = TsTools.FindChildCom<UIButton>(transform, "Btn_Pre");
        _btnNext = TsTools.FindChildCom<UIButton>(transform, "Btn_Next");
        _dicPanels = new Dictionary<EmTabType, PageBaseRpgHero>(3);
        PageBaseRpgHero[] pages = _pages.GetComponentsInChildren<PageBaseRpgHero>(true);
        foreach (var item in pages)
        {
            // Each page registers under its PageType, so two pages with the same type would make
            // Add throw ArgumentException.
            _dicPanels.Add(item.PageType, item);
        }
        UIToggle[] tabs = _tabs.GetComponentsInChildren<UIToggle>(true);
        foreach (var item in tabs)
        {
            {
                // The handler reads tog.TabType and tog.value when the toggle changes, so it
                // passes that tab's new on/off state.
                UIToggle tog = item;
                if (tog.TabType == EmTabType.Rpg_Hero_Detail_Skill)
                {
                    _skillTog = item;
                }
                // 绑定Tab切换的回调  
                EventDelegate.Add(item.onChange, () => { ChangePanel(tog.TabType, tog.value); });
            }
        }
        _viewBaseInfo = TsTools.FindChildCom<ViewHeroDetailBaseInfo>(_tsHeroDetail, "ViewHeroDetailBaseInfo");
        _viewPropInfo = TsTools.FindChildCom<ViewHeroDetailPropInfo>(_pages, "ViewHeroDetailPropInfo");
        EventDelegate.Add(_btnPre.onClick, () =>
        {
            // The index only comes from a bag item; when opened from raw hero data _curIndex is
            // still its default, so neither arrow moves.
            if (_curItem != null)
            {
                _curIndex--;
                UpdateDetail(_curIndex);
            }
        });
        EventDelegate.Add(_btnNext.onClick, () =>
        {
            if (_curItem != null)
            {
                _curIndex++;
                UpdateDetail(_curIndex);
            }
        });
    }
    void OnDestroy()
    {
        Instance = null;
    }
    /// <summary>
    /// Order matters here. Init swaps in the new hero data and model before the fill steps read
    /// them, then every tab page is refreshed and the arrows are re-evaluated for the new index. A
    /// null hero for the index leaves the displayed hero unchanged.
    /// </summary>
    private void UpdateDetail(Int32 index)
    {
        common.UserHero heroData = GlobalData.GetHeroByIndex(index);
        if (heroData == null)
        {
            return;
        }
        Init(heroData, Preview);
        InitDetailData();
        UpdatePanel();
        UpdateBtnState(_curIndex);

    }

    /// <summary>
    /// Hides the arrow at each end of the list. Example: with 5 heroes, index 0 hides previous and
    /// index 4 hides next.
    /// </summary>
    private void UpdateBtnState(int index)
    {
        _btnPre.gameObject.SetActive(index > 0);
        _btnNext.gameObject.SetActive(index < GlobalData.GetHeroCnt() - 1);
    }

    /// <summary>
    /// Pushes the current data into every page, including the hidden ones.
    /// </summary>
    private void UpdatePanel()
    {
        foreach (KeyValuePair<EmTabType, PageBaseRpgHero> item in _dicPanels)
        {
            item.Value.InitData(_characterData, userHeroData);
        }
    }
    /// <summary>
    /// 页签选择  
    /// </summary>
    void ChangePanel(EmTabType tabType, bool isShow)
    {
        // Called for each change of any tab toggle. Turning a tab off only hides its page. Turning
        // it on also records it as current and feeds it data, but only once an Init has supplied
        // both the table row and the hero record.
        if (_dicPanels.ContainsKey(tabType))
        {
            _dicPanels[tabType].gameObject.SetActive(isShow);
            if (isShow)
            {
                _curTabType = tabType;
                if (_characterData != null && userHeroData != null)
                {
                    _dicPanels[tabType].InitData(_characterData, userHeroData);
                }
            }
        }
    }

    public ViewShowHeroModel ViewModel { get { return _viewModel; } }
    /// <summary>
    /// 带英雄数据的初始化
    /// </summary>
    /// <param name="item"></param>
    private void Init(ViewHeroBagItemBase item, bool preview = false)
    {
        // The bag item's index drives the arrow navigation; the rest follows the same path as the
        // hero-data overload.
        _curItem = item;
        _curIndex = item.Index;
        Init(item.UserHeroData, preview);
    }

    /// <summary>
    /// 传入角色数据
    /// </summary>
    private void Init(common.UserHero herodata, Boolean preview = false)
    {
        userHeroData = herodata;
        Preview = preview;
        // 英雄静态数据
        _heroId = userHeroData.heroId;
        // The static row is loaded on each Init and shared by the model and every child view.
        _characterData = TableTool.GetTableDataRow<RpgHeroData>(TableType.RpgHeroClientData, _heroId);

        // 显示模型  
        if (_viewModel == null)
        {
            // The model view is created once per opening and attached under the detail transform;
            // later Init calls only swap the model shown.
            _viewModel = UINodeManager.Instance.ShowUINodes<ViewShowHeroModel>(UIMANAGE_MUTEX.ShowHeroModel);
            _viewModel.AddUITo3DUI(_tsHeroDetail);
        }
        if (_viewModel != null)
        {
            _viewModel.ShowHeroLeftMiddle(_characterData.model, Vector3.zero);
            if (_dragHero != null)
            {
                // Points the drag-rotate component at the new model, so dragging spins the hero
                // currently shown.
                _dragHero.target = _viewModel.TsShowHero;
            }
        }
        // Closing the popup closes the model view and clears the field, so the next opening
        // creates a new one.
        onClose += () =>
        {
            if (_viewModel != null)
            {
                _viewModel.Close();
                _viewModel = null;
            }
        };
        // A preview opening fills the views at once with a forced refresh, then selects the skill
        // tab.
        if (preview)
        {
            InitBaseData(true);
            InitPropData();
            InitSkillData();
            _skillTog.Set(true, true);
        }
    }

    /// <summary>
    /// 设置技能面板
    /// </summary>
    private void InitSkillData()
    {
        if (_viewSkillInfo == null)
        {
            return;
        }
        _viewSkillInfo.InitData(_characterData, userHeroData);
    }
    /// <summary>
    /// 设置属性信息
    /// </summary>
    private void InitPropData()
    {
        if (_viewPropInfo == null)
        {
            return;
        }
        _viewPropInfo.InitData(_characterData, userHeroData);
    }
    /// <summary>
    /// On a newly created view, Start runs after the Init call made right after ShowUINodes, so the
    /// fill steps see the hero data. Arrows are set only for bag-item openings.
    /// </summary>
    public override void Start()
    {
        base.Start();
        onClose += () =>
        {
            if (_viewModel != null)
            {
                _viewModel.Close();
                _viewModel = null;
            }
        };
        if (_curItem != null)
        {
            UpdateBtnState(_curItem.Index);
        }
        InitDetailData();
    }

    private void InitDetailData()
    {
        InitBaseData();
        InitPropData();
        InitSkillData();
    }
    /// <summary>
    /// 设置右侧基础信息
    /// </summary>
    private void InitBaseData(Boolean refresh = false)
    {
        // Logs and returns when this child view was not found in Awake.
        if (_viewBaseInfo == null)
        {
            Debug.LogError("基础信息ViewHeroDetailBaseInfo为空！");
            return;
        }
        _viewBaseInfo.InitData(_characterData, userHeroData, refresh);
    }

    private Int64 GetLevelUpExp()
    {
        return 0;
    }

    /// <summary>
    /// Shows the detail node under the centre anchor and initialises it from a bag item, which
    /// makes the arrows work.
    /// </summary>
    public static void ShowHeroDetailInfo(ViewHeroBagItemBase item, Boolean preview = false)
    {
        ViewHeroDetail view = UINodeManager.Instance.ShowUINodes<ViewHeroDetail>(UIMANAGE_MUTEX.UIMANAGE_HeroDetail, UIManager.Instance.m_anchorCenter.transform);
        view.Init(item, preview);
    }

    /// <summary>
    /// 通过数据来调出详细界面
    /// </summary>
    /// <param name="preview">是否只是预览</param>
    public static void ShowHeroDetailInfo(common.UserHero data, Boolean preview = false)
    {
        // When opened from raw hero data there is no bag item, so the arrows do nothing.
        ViewHeroDetail view = UINodeManager.Instance.ShowUINodes<ViewHeroDetail>(UIMANAGE_MUTEX.UIMANAGE_HeroDetail, UIManager.Instance.m_anchorCenter.transform);
        view.Init(data, preview);
    }


    public static void CloseHeroDetail()
    {
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.UIMANAGE_HeroDetail, 5f);
    }

    /// <summary>
    /// Shows or hides the detail transform, the whole view and the 3D model together. Does nothing
    /// when no detail view exists.
    /// </summary>
    public static void TogShow(bool show)
    {
        if (Instance != null)
        {
            Instance.TsHeroDetail.gameObject.SetActive(show);
            Instance.gameObject.SetActive(show);
            Instance.ViewModel.ShowHeroModel(show);
        }
    }
}
