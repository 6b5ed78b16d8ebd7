/*
 * Checks the view framework that the screens share. UINodeManager keeps one node per mutex key
 * while that node is shown and destroys it on hide. Prefabs arrive with their serialized fields
 * and click handlers already bound. TsTools looks up children either by exact path or by name at
 * any depth. Views are opened through the manager or through static show helpers and then found by
 * path under the centre anchor.
 */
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
    public void ViewNodeIsKeptWhileShownAndMadeAnewAfterHiding()
    {
        // Opening through the manager and then through the static helper must reuse one node, so a
        // single MessageBox exists under the anchor.
        MessageBox first = UINodeManager.Instance.ShowUINodes<MessageBox>(UIMANAGE_MUTEX.MessageBox, UIManager.Instance.m_anchorCenter.transform);
        Assert.Equal("MessageBox(Clone)", first.name);
        MessageBox.ShowMessageBox("twice");
        Assert.Same(first, UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox));
        Assert.Single(UIManager.Instance.m_anchorCenter.GetComponentsInChildren<MessageBox>(true));

        // Even with the 5f argument the node is gone before the call returns; first == null relies
        // on Unity's comparison reporting destroyed objects as null.
        UINodeManager.Instance.HideUINode(UIMANAGE_MUTEX.MessageBox, 5f);
        Assert.True(first == null);
        Assert.Null(UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox));

        // The new box's Start binds its Ok button again, so a click on it hides the box.
        MessageBox.ShowMessageBox("again");
        MessageBox second = UINodeManager.Instance.GetUINode<MessageBox>(UIMANAGE_MUTEX.MessageBox);
        Assert.NotSame(first, second);
        Frames.Run(0.1f);
        Frames.Click("MessageBox(Clone)/Btn_Ok");
        Assert.True(second == null);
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
        Assert.True(tips == null);
    }

    [Fact]
    public void ChildrenAreFoundByPathAndByName()
    {
        ViewSureOption.ShowSureOption(null, "text");
        Transform view = Frames.Find("ViewSureOption(Clone)").transform;
        // FindChildCom needs the exact path from the given transform, so a bare "Label" finds
        // nothing, while FindChildren searches by name at any depth and returns the Btn_Sure
        // label, the one it meets first.
        Assert.Equal("Label", TsTools.FindChildCom<UILabel>(view, "Btn_Sure/Label").name);
        Assert.Null(TsTools.FindChildCom<UILabel>(view, "Label"));
        Assert.Same(view.Find("Btn_Sure/Label"), TsTools.FindChildren(view, "Label"));
        Assert.Same(view.Find("Lab_Content").GetComponent<UILabel>(), TsTools.FindChildren<UILabel>(view, "Lab_Content"));
        Assert.Null(TsTools.FindChildren<UILabel>(view, "Missing"));
    }
}
