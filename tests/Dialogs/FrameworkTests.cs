using UnityEngine;
using Xunit;

public class FrameworkTests
{
    public FrameworkTests()
    {
        GameFiles.LoadTables();
        Frames.EnsureUI();
    }

    [Fact]
    public void ViewNodeIsMadeOnceAndShownAgain()
    {
        MessageBox first = UINodeManager.Instance.ShowUINodes<MessageBox>(UIMANAGE_MUTEX.MessageBox, UIManager.Instance.m_anchorCenter.transform);
        Assert.Equal("MessageBox(Clone)", first.name);
        Assert.Same(first, UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox));

        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.MessageBox, 5f);
        Assert.False(first.gameObject.activeSelf);
        Assert.Null(UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox));

        MessageBox.ShowMessageBox("again");
        Assert.Same(first, UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox));
        Assert.Single(UIManager.Instance.m_anchorCenter.GetComponentsInChildren<MessageBox>(true));
        Assert.Null(UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.SureOption));
    }

    [Fact]
    public void PrefabBindsFieldsAndEventLists()
    {
        MessageBox.ShowMessageBox("bound");
        MessageBox box = UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox);
        Assert.Same(box.transform.Find("Btn_Ok").GetComponent<UIButton>(), box.m_messageOk);
        Assert.Equal("bound", box.transform.Find("Lab_Content").GetComponent<UILabel>().text);

        // Btn_Close's onClick names TipsView.Close on the prefab's root.
        TipsView tips = UINodeManager.Instance.ShowUINodes<TipsView>(UIMANAGE_MUTEX.UIMANAGE_TipsView, null, -1f, 120f, -40f);
        Assert.Equal(new Vector3(120f, -40f, 0f), tips.transform.localPosition);
        Frames.Click("TipsView(Clone)/Btn_Close");
        Assert.False(tips.gameObject.activeSelf);
    }

    [Fact]
    public void ChildrenAreFoundByPathAndByName()
    {
        ViewSureOption.ShowSureOption(null, "text");
        Transform view = Frames.Find("ViewSureOption(Clone)").transform;
        Assert.Equal("Label", TsTools.FindChildCom<UILabel>(view, "Btn_Sure/Label").name);
        Assert.Null(TsTools.FindChildCom<UILabel>(view, "Label"));
        Assert.Same(view.Find("Btn_Sure/Label"), TsTools.FindChildren(view, "Label"));
        Assert.Same(view.Find("Lab_Content").GetComponent<UILabel>(), TsTools.FindChildren<UILabel>(view, "Lab_Content"));
        Assert.Null(TsTools.FindChildren<UILabel>(view, "Missing"));
    }
}
