/*
 * Drives the gold confirmation, message boxes, toasts and speed-up prices through the real views
 * under the centre anchor, clicking buttons by path and reading label text. UseDiamond either runs
 * its callback at once or opens the ViewSureOption dialog. In that dialog, Sure either pays or,
 * when gold runs short, turns the dialog into a link to the shop. The constructor sets English
 * text, 500 gold and the prompt setting before each test because these globals outlive a test.
 */
using System;
using Xunit;

public class DialogTests
{
    public DialogTests()
    {
        GameFiles.LoadTables();
        LanguageString.languageType = LANGUAGE_TYPE.EN;
        Frames.EnsureUI();
        GlobalData.Resource.gold = 500;
        GlobalData.DontPopSureOperationWithGold = false;
    }

    /// <summary>
    /// Name Unity gives the instantiated confirm prefab; every dialog path below starts from it.
    /// </summary>
    const string Sure = "ViewSureOption(Clone)";

    [Fact]
    public void SpendingGoldAsksFirst()
    {
        bool sure = false, cancel = false;
        // 100 gold is within the 500 held, so the ordinary confirm opens with OK and Cancel.
        new UseDiamondOption().UseDiamond(100, () => sure = true, () => cancel = true, null);
        Assert.Equal("Notice", Frames.Label(Sure + "/Lab_Title"));
        Assert.Equal("Spend 100 gold?", Frames.Label(Sure + "/Lab_Content"));
        Assert.Equal("OK", Frames.Label(Sure + "/Btn_Sure/Label"));
        Assert.Equal("Cancel", Frames.Label(Sure + "/Btn_Cancel/Label"));
        Frames.Click(Sure + "/Btn_Sure");
        Assert.True(sure);
        Assert.False(cancel);
        Assert.False(Frames.Shown(Sure));

        // This Sure callback would set sure back to false; after Cancel it is still true, which
        // shows the Sure callback did not run.
        new UseDiamondOption().UseDiamond(100, () => sure = false, () => cancel = true, null);
        Frames.Click(Sure + "/Btn_Cancel");
        Assert.True(cancel);
        Assert.True(sure);
    }

    [Fact]
    public void ShortOfGoldOffersTheShopInstead()
    {
        bool sure = false, shop = false;
        // 800 exceeds the 500 held, so the first Sure click pays nothing and switches the dialog
        // to the shop prompt with Cancel hidden; the second click calls the shop callback.
        new UseDiamondOption().UseDiamond(800, () => sure = true, null, () => shop = true);
        Frames.Click(Sure + "/Btn_Sure");
        Assert.False(sure);
        Assert.True(Frames.Shown(Sure));
        Assert.Equal("Not enough gold. Go to the shop?", Frames.Label(Sure + "/Lab_Content"));
        Assert.Equal("Not enough gold", Frames.Label(Sure + "/Lab_Title"));
        Assert.Equal("Go", Frames.Label(Sure + "/Btn_Sure/Label"));
        Assert.False(Frames.Shown(Sure + "/Btn_Cancel"));
        Frames.Click(Sure + "/Btn_Sure");
        Assert.True(shop);
        Assert.False(sure);
    }

    [Fact]
    public void NoPromptWhenTurnedOffOrFree()
    {
        int runs = 0;
        // A cost of 0 runs the callback at once without a dialog, and so does any cost once
        // DontPopSureOperationWithGold is set.
        new UseDiamondOption().UseDiamond(0, () => runs++, null, null);
        GlobalData.DontPopSureOperationWithGold = true;
        new UseDiamondOption().UseDiamond(100, () => runs++, null, null);
        Assert.Equal(2, runs);
        Assert.False(Frames.Shown(Sure));
    }

    [Fact]
    public void ConfirmOpenedByAConfirmStaysOpen()
    {
        // The first dialog's Sure callback opens a second confirm as the first closes; the view
        // must stay open with the new text, and only the next click closes it.
        ViewSureOption.ShowSureOption(() => ViewSureOption.ShowSureOption(null, "second"), null, "first", "", "", "");
        Assert.Equal("OK", Frames.Label(Sure + "/Btn_Sure/Label"));
        Assert.Equal("Cancel", Frames.Label(Sure + "/Btn_Cancel/Label"));
        Frames.Click(Sure + "/Btn_Sure");
        Assert.True(Frames.Shown(Sure));
        Assert.Equal("second", Frames.Label(Sure + "/Lab_Content"));
        Frames.Click(Sure + "/Btn_Sure");
        Assert.False(Frames.Shown(Sure));
    }

    [Fact]
    public void ErrorCodesOfMessageBoxRowsPopUp()
    {
        // The box is hidden first so that one left by an earlier test cannot make the assertions
        // pass.
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.MessageBox);
        // Code 1002 opens no box while 1001 opens one with its text, so only some codes pop up a
        // message.
        MessageBox.ErroCodeFix(0, 1002);
        Assert.False(Frames.Shown("MessageBox(Clone)"));
        MessageBox.ErroCodeFix(0, 1001);
        Assert.Equal("The server is busy", Frames.Label("MessageBox(Clone)/Lab_Content"));
        // The box hooks its buttons in Start, on the frame after it opens.
        Frames.Run(0.1f);
        Frames.Click("MessageBox(Clone)/Btn_Ok");
        Assert.False(Frames.Shown("MessageBox(Clone)"));
    }

    [Fact]
    public void ToastGoesAfterTwoSeconds()
    {
        // The second toast starts 1.5 s after the first; Find returns the first matching item, so
        // after the first toast goes at about two seconds the second keeps the path shown until it
        // goes too.
        ViewMessagePanel.Instance.ShowMessage("Flag changed");
        const string item = "ViewMessagePanel(Clone)/MessageItem(Clone)";
        Assert.Equal("Flag changed", Frames.Label(item + "/MessageLabel"));
        Frames.Run(1.5f);
        ViewMessagePanel.Instance.ShowMessage("Again");
        Frames.Run(1f);
        Assert.True(Frames.Shown(item));
        Assert.True(Frames.Until(() => !Frames.Shown(item), 1.5f));
    }

    [Fact]
    public void GoldPriceOfASpeedUp()
    {
        // The price grows more slowly than the time: 100 s costs 9 gold and 3600 s, 36 times
        // longer, costs 137; 1000 food costs 3, while gold and zero time cost nothing.
        Assert.Equal(9, MoneyCalculate.Instance.Calculate(ItemSpeedType.Time, 100));
        Assert.Equal(137, MoneyCalculate.Instance.Calculate(ItemSpeedType.Time, 3600));
        Assert.Equal(3, MoneyCalculate.Instance.Calculate(ItemSpeedType.Food, 1000));
        Assert.Equal(0, MoneyCalculate.Instance.Calculate(ItemSpeedType.Gold, 50));
        Assert.Equal(0, MoneyCalculate.Instance.Calculate(ItemSpeedType.Time, 0));
        // Queue 1 has if_free: its 300 free seconds come off first.
        Assert.Equal(0, MoneyCalculate.Instance.Calculate(ItemSpeedType.Time, 200, PROCESS_TYPE.PROCESS_TYPE_UpgradeBuilding));
        // 400 s minus the 300 free seconds leaves 100 s, which costs 9, the same as a plain 100 s
        // speed-up; training has no free time, so its 100 s also costs 9.
        Assert.Equal(9, MoneyCalculate.Instance.Calculate(ItemSpeedType.Time, 400, PROCESS_TYPE.PROCESS_TYPE_UpgradeBuilding));
        Assert.Equal(9, MoneyCalculate.Instance.Calculate(ItemSpeedType.Time, 100, PROCESS_TYPE.PROCESS_TYPE_Army_Training));
    }
}
