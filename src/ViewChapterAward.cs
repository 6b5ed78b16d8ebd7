/*
 * Popup showing chapter rewards and a boss model. Two static entry points set shared static state
 * before opening. Opening by chapter id gives m_type 0 and takes the rewards from the chapter
 * table. Opening by RewardInfo gives m_type 1 and chapter id -1, and shows the confirm button and
 * chapter header. OnEnable reads these statics on every show, fills StageAwardPanel and loads the
 * model named by the RpgMonsterClientData row for the chapter id; OnDisable clears the reward
 * data. Instance points at the live panel between Awake and OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Network;
using table;
using common;

public class ViewChapterAward : PopupPanel
{
    public static ViewChapterAward Instance;

    Transform tr;

    Transform m_ChapterAward;
    Transform m_modelPanel;

    StageAwardPanel m_stageAwardPanel;

    UIButton m_awardBtn;

    /// <summary>
    /// Set by the static Show methods and read in Refresh: 1 shows the header and confirm button, 0
    /// hides them.
    /// </summary>
    static int m_type;

    PveChapterClientData m_pveChapterClientData;
    /// <summary>
    /// Static so it can be set before the popup exists; cleared in OnDisable.
    /// </summary>
    static RewardInfo m_rewardInfo;

    static int m_chapterID = -1;

    void Awake()
    {
        Instance = this;

        tr = transform;

        m_ChapterAward = TsTools.FindChildCom<Transform>(tr, "Preview/Top/ChapterAward");
        m_modelPanel = TsTools.FindChildCom<Transform>(tr, "Preview/BossModel");
        m_stageAwardPanel= TsTools.FindChildCom<StageAwardPanel>(tr, "Preview/AwardPanel");

        m_awardBtn = TsTools.FindChildCom<UIButton>(tr, "Preview/AffirmBtn");
        EventDelegate.Add(m_awardBtn.onClick, AwardOnClick);
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Init then Refresh run on every show, so each opening rebuilds from the current static
    /// values.
    /// </summary>
    void OnEnable()
    {
        Init();
        Refresh();
    }

    void OnDisable()
    {
        // Clearing here stops a later show by chapter id from also reading an old RewardInfo in
        // CreateAwardModel.
        m_rewardInfo = null;
        m_pveChapterClientData = null;
    }

    void Init()
    {
        m_pveChapterClientData = TableTool.GetTableDataRow<PveChapterClientData>(TableType.PveChapterClient, m_chapterID);
       
    }

    void Refresh()
    {
        // Chapter table data wins; reward info is used only when no chapter row was found.
        if (m_pveChapterClientData != null)
        {
            m_stageAwardPanel.Init(m_pveChapterClientData.items);

        }
        else if (m_rewardInfo != null)
        {
           
            m_stageAwardPanel.Init(m_rewardInfo);
        }

        m_stageAwardPanel.gameObject.SetActive(true);
        // The header and confirm button appear only in RewardInfo mode.
        m_ChapterAward.gameObject.SetActive(m_type == 1);
        m_awardBtn.gameObject.SetActive(m_type == 1);
        CreateAwardModel();
    }

   

    void CreateAwardModel()
    {
        List<int> itemIDList = new List<int>();

        if (m_pveChapterClientData != null)
        {
            RewardClientData rewardClientData = TableTool.GetTableDataRow<RewardClientData>(TableType.RewardClientData, m_pveChapterClientData.items);

            if (rewardClientData == null)
            {
                return;
            }

            // Reward ids are '|' separated and parsed with int.Parse, so "101|102" gives [101,
            // 102], and a non-numeric entry throws.
            string[] idStringList = rewardClientData.item.Split('|');

            for (int i = 0; i < idStringList.Length; i++)
            {
                int id = int.Parse(idStringList[i]);

                itemIDList.Add(id);
            }
        }
       
        if(m_rewardInfo!=null)
        {
            for(int i =0;i<m_rewardInfo.itemList.Count;i++)
            {

                 ItemSpec  spec= m_rewardInfo.itemList[i];
                 itemIDList.Add(spec.itemId);

            }
        }
       
        for (int i = 0; i < itemIDList.Count; i++)
        {
            ItemData item = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, itemIDList[i]);

            if (item == null)
            {
                continue;
            }

            if (item.type == 10)
            {
                break;
            }

        }

     

        // 载入怪物模型
        RpgMonsterData monsterData = TableTool.GetTableDataRow<RpgMonsterData>(TableType.RpgMonsterClientData, m_chapterID);

        // With no monster row for the chapter id, no model is loaded.
        if (monsterData == null)
        {
            return;
        }
        
        // The model path is both the asset to load and the extra parameter handed to
        // LoadHeroCallBack.
        AssetPool.Instance.Hero.LoadAsset<GameObject>(monsterData.model, LoadHeroCallBack, new object[] { monsterData.model });
    }

    /// <summary>
    /// The model becomes a child of m_modelPanel at z -200, turned 180 degrees about Y and scaled
    /// by 100. It is then moved to the UI layer along with its children.
    /// </summary>
    void LoadHeroCallBack(HandlerParam handlerParam)
    {
        GameObject assetObj = handlerParam.assetObj as GameObject;

        GameObject role = Instantiate(assetObj);

        role.transform.SetParent(m_modelPanel);

        role.transform.localPosition = new Vector3(0f, 0f, -200f);
        role.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        role.transform.localScale = Vector3.one * 100;

        //设置UI层级
        int uiLayer = LayerMask.NameToLayer("UI");
     
        NGUITools.SetChildLayer(role.transform, uiLayer);

    }

 

    void AwardOnClick()
    {
        Close();
    }

    public override void Close()
    {
        base.Close();
    }

    //显示
    public static void ShowViewChapterAward( int p_chapterID)
    {
        // This path leaves m_rewardInfo as it is; OnDisable is what clears it.
        m_chapterID = p_chapterID;
        m_type = 0;

        UINodeManager.Instance.ShowUINodes<ViewChapterAward>(UIMANAGE_MUTEX.UIMANAGE_ViewChapterAward, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f, false);
    }

    public static void ShowViewChapterAward(RewardInfo rewardInfo)
    {
        m_rewardInfo = rewardInfo;
        // The chapter id is reset to -1 so the chapter lookup gives way to this RewardInfo.
        m_chapterID = -1;

        m_type = 1;
        UINodeManager.Instance.ShowUINodes<ViewChapterAward>(UIMANAGE_MUTEX.UIMANAGE_ViewChapterAward, UIManager.Instance.m_anchorCenter.transform, 5.0f, 0.0f, 0.0f, false);
    }
}
