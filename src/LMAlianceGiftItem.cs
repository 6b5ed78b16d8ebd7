/*
 * Displays one alliance gift row. InitLMGiftItem stores the gift and turns its expiry into a
 * countdown in seconds. Refresh then chooses between a locked layout with a get button and an
 * opened layout with a delete button. Update ticks the countdown about once a second and writes it
 * as text. Both buttons send a request carrying the gift id, and their reply handlers pass the
 * result to the LMAlianceGift screen when that screen is found. Refresh and Update need
 * InitLMGiftItem to have run first, since both read the stored gift and countdown.
 */
using Network;
using UnityEngine;

public class LMAlianceGiftItem : MonoBehaviour
{
    public UISprite IconFrame;
    public UISprite IconSprite;
    public UILabel LvlAndName;
    public UILabel GiftNumber;
    public UILabel KeyNumber;
    public UISprite KeySprite;
    public UILabel btnLabel;
    public UIButton getBtn;
    public UIButton delBtn;
    public UILabel gotLabel;
    public UILabel timeLable;
    public UISprite timeSprite;

    private alliance.AllianceGift allianceGift;

    private double timeLeft = -1; //-1代表没有倒计时
    /// <summary>
    /// Collects frame time so the countdown and its label change about once per second instead of
    /// every frame.
    /// </summary>
    private float bigSecond = 0;

    public void InitLMGiftItem(alliance.AllianceGift p_allianceGift)
    {
        allianceGift = p_allianceGift;
        
        // Seconds from the server clock to expireTime, so a gift expiring 90 seconds after server
        // time gives 90.0.
        timeLeft = (TimeUtil.ConverIntToDateTime(allianceGift.expireTime) - GlobalData.GetServerDateTime()).TotalSeconds;
        
        // A gift that is already due gets -1, so Update never counts it and Refresh uses the
        // opened layout.
        if (timeLeft <= 0)
        {
            timeLeft = -1;
        }
    }


	// Use this for initialization
	void Start ()
	{
        EventDelegate.Add(getBtn.onClick, OnGetBtnClick);
        EventDelegate.Add(delBtn.onClick, OnDelBtnClick);
	}

    public void Refresh()
    {
        //刷新内容
        if (allianceGift == null)
        {
            return;
        }
        // The locked layout needs both openFlag 0 and a running countdown; a gift with openFlag 0
        // whose timeLeft is -1 or 0 falls to the opened layout.
        btnLabel.gameObject.SetActive(true);
        //在倒计时打开的奖励
        if (allianceGift.openFlag == 0 && timeLeft > 0)
        {
            getBtn.gameObject.SetActive(true);
            delBtn.gameObject.SetActive(false);

            // The LeagueGift row for packageId supplies item_id, whose item data gives the icon, a
            // frame named by the quality number, and a name wrapped in the quality's colour tag.
            LeagueGiftData tableData = TableTool.GetTableDataRow<LeagueGiftData>(TableType.LeagueGift, allianceGift.packageId);
            if (tableData != null)
            {
                ItemClientData itemData = Global.getItemClientData(tableData.item_id);
                if (itemData != null)
                {
                    IconSprite.spriteName = itemData.icon;
                    IconFrame.spriteName = itemData.quality.ToString();
                    LvlAndName.text = string.Format("[{0}][34A6D8]{1}[-]", GlobalData.GetGoodsQualityStr((GOODS_QUALITY) itemData.quality),
                        LanguageString.GetLang(itemData.name));
                }
            }

            // 钥匙显示
            KeySprite.gameObject.SetActive(false);
            // In the locked layout the reward count and key reward are hidden and only the timer
            // is shown.
            GiftNumber.gameObject.SetActive(false);
            KeyNumber.gameObject.SetActive(false);

            gotLabel.gameObject.SetActive(false);
            timeSprite.gameObject.SetActive(true);

            timeLable.gameObject.SetActive(true);

            btnLabel.text = LanguageString.GetLang("alliance_gift_009");
        }
        //已经打开的奖励
        else
        {
            getBtn.gameObject.SetActive(false);
            delBtn.gameObject.SetActive(true);

            LeagueGiftData tableData = TableTool.GetTableDataRow<LeagueGiftData>(TableType.LeagueGift, allianceGift.packageId);
            // Without a table row, itemData stays null and the package icon and name are left as
            // they were.
            ItemClientData itemData = tableData != null ? Global.getItemClientData(tableData.item_id) : null;
            if (itemData != null)
            {
                IconSprite.spriteName = itemData.icon;
                IconFrame.spriteName = itemData.quality.ToString();
                LvlAndName.text = string.Format("[{0}][34A6D8]{1}[-]", GlobalData.GetGoodsQualityStr((GOODS_QUALITY)itemData.quality), 
                    LanguageString.GetLang(itemData.name));
            }

            timeSprite.gameObject.SetActive(false);
            timeLable.gameObject.SetActive(false);

            // 钥匙显示
            KeySprite.gameObject.SetActive(true);
            GiftNumber.gameObject.SetActive(true);

            // When the actual reward item is known, its icon and frame replace the package ones
            // set just above, and GiftNumber reads the item name, then "x", then itemCount, such
            // as "x3" after the name.
            ItemClientData giftData = Global.getItemClientData(allianceGift.itemId);
            if (giftData != null)
            {
                GiftNumber.text = giftData.GetName() + "x" + allianceGift.itemCount;
                IconSprite.spriteName = giftData.icon;
                IconFrame.spriteName = giftData.quality.ToString();
            }
            else
            {
                GiftNumber.gameObject.SetActive(false);
            }

            KeyNumber.gameObject.SetActive(true);

            // The key reward is shown only when the table row exists and its key is above zero;
            // otherwise both the key number and its sprite are hidden.
            if (tableData != null &&tableData.key > 0)
            {
                KeyNumber.text = "+" + tableData.key;
            }
            else
            {
                KeyNumber.gameObject.SetActive(false);
                KeySprite.gameObject.SetActive(false);
            }

            gotLabel.gameObject.SetActive(true);
            // The text differs depending on whether the countdown was still running when the gift
            // was drawn opened; after expiry Update sets timeLeft to 0, which selects the second
            // text.
            if (timeLeft > 0)
            {
                gotLabel.text = LanguageString.GetLang("alliance_gift_007");
            }
            else
            {
                gotLabel.text = LanguageString.GetLang("alliance_gift_008");
            }
            btnLabel.text = LanguageString.GetLang("Button_005");
        }
    }
    /// <summary>
    /// Sends the gift id with LM_GIFT_OPEN; the reply is decoded as the updated gift, handed to the
    /// screen, redrawn, and the role's giftCount drops by one.
    /// </summary>
    public void OnGetBtnClick()
    {
        //获得奖励
        Global.SendData(new alliance.AllianceReq()
        { longParam =  allianceGift.id },
        TCPGameServerCmds.LM_GIFT_OPEN,
        (SocketConnectEventArgs e) =>
        {
            // The reply replaces the stored gift, so Refresh below draws whatever openFlag and
            // reward the server returned.
            allianceGift = DataHelper.BytesToObject<alliance.AllianceGift>(e.bytesData, 0, e.bytesSize);

            //打开奖励刷新整个gift类
            LMAlianceGift giftUI = UINodeManager.Instance.GetUINode<LMAlianceGift>(UIMANAGE_MUTEX.UIMANAGE_LMGift);
            if (giftUI != null)
            {
                giftUI.SetOpenedGift(allianceGift);
            }

            Refresh();
            GlobalData.RoleData.my_AllianceUserInfo.giftCount--;
        });
    }

    /// <summary>
    /// The request carries the gift's id, while the screen is asked to clear the entry by its
    /// giftId.
    /// </summary>
    public void OnDelBtnClick()
    {
        Global.SendData(new alliance.AllianceReq()
        {longParam = allianceGift.id},
        TCPGameServerCmds.LM_GIFT_CLEAR,
        (SocketConnectEventArgs e) =>
        {
            //清楚本地消息,刷新窗口
            LMAlianceGift giftUI = UINodeManager.Instance.GetUINode<LMAlianceGift>(UIMANAGE_MUTEX.UIMANAGE_LMGift);
            if (giftUI != null)
            {
                giftUI.ClearTheGift(allianceGift.giftId);
            }
        });
    }
	// Update is called once per frame
	public void  Update ()
    {
		//物品剩余时间计算
	    if (timeLeft > 0)
	    {
	        bigSecond += Time.deltaTime;
	        if (bigSecond > 1)
	        {
	            // The whole accumulated time is subtracted; for example, 1.02 seconds of frames
	            // takes 1.02 from timeLeft.
	            timeLeft -= bigSecond;
	            // When the countdown crosses zero, the gift is marked opened and passed to the
	            // gift screen. Setting timeLeft to 0 stops further ticks, and the row is drawn again
	            // in the opened layout.
	            if (timeLeft < 0)
	            {
	                //倒计时结束,刷新ui,服务器返回
	                LMAlianceGift giftUI = UINodeManager.Instance.GetUINode<LMAlianceGift>(UIMANAGE_MUTEX.UIMANAGE_LMGift);
	                if (giftUI != null)
	                {
	                    allianceGift.openFlag = 1;
	                    giftUI.SetOpenedGift(allianceGift);
	                }
	                timeLeft = 0;
	                Refresh();
	            }

	            // Reset after each tick, so any time beyond the tick is not carried into the next
	            // second.
	            bigSecond = 0;
	            //刷新倒计时
	            double timeLeft2 = timeLeft;
	            string strTime = string.Empty;
	            // Days appear unpadded and only when nonzero, while hours, minutes and seconds are
	            // padded to two digits: 90061 seconds gives 1:01:01:01, and 3725 seconds gives
	            // 01:02:05.
	            int day = (int)(timeLeft2/(24*60*60));
	            if (day > 0)
	            {
	                strTime = strTime + day + ":";
	            }
	            timeLeft2 -= day*24*60*60;

	            int hour = (int) (timeLeft2/(60*60));
	            if (hour < 10)
	            {
	                strTime += "0";
	            }
	            strTime = strTime + hour + ":";
	            timeLeft2 -= hour*60*60;

	            int min = (int) (timeLeft2/(60));
	            if (min < 10)
	            {
	                strTime += "0";
	            }
	            strTime = strTime + min + ":";
	            timeLeft2 -= min*60;

	            if (timeLeft2 < 10)
	            {
	                strTime += "0";
	            }
	            strTime = strTime + (int) timeLeft2;

	            timeLable.text = strTime;
	        }
	    }
	}
}
