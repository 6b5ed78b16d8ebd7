using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of reward items: one cell an item, cloned from the inactive child Item, with the item's
/// name (label Name) and count (label Num).
/// </summary>
public class StageAwardPanel : MonoBehaviour
{
	private List<Transform> m_cells = new List<Transform>();

	/// <summary>
	/// The items of a reward_client row: item and num are lists split on '|'.
	/// </summary>
	public void Init(int rewardId)
	{
		ClearCells();
		RewardClientData rewardClientData = TableTool.GetTableDataRow<RewardClientData>(TableType.RewardClientData, rewardId);
		if (rewardClientData == null)
		{
			return;
		}
		string[] items = rewardClientData.item.Split('|');
		string[] nums = rewardClientData.num.Split('|');
		for (int i = 0; i < items.Length; i++)
		{
			AddCell(int.Parse(items[i]), int.Parse(nums[i]));
		}
	}

	public void Init(table.RewardInfo rewardInfo)
	{
		ClearCells();
		for (int i = 0; i < rewardInfo.itemList.Count; i++)
		{
			AddCell(rewardInfo.itemList[i].itemId, rewardInfo.itemList[i].itemCount);
		}
	}

	private void ClearCells()
	{
		// Hidden at once; Destroy takes effect at the end of the frame.
		for (int i = 0; i < m_cells.Count; i++)
		{
			m_cells[i].gameObject.SetActive(false);
			Object.Destroy(m_cells[i].gameObject);
		}
		m_cells.Clear();
	}

	private void AddCell(int itemId, int count)
	{
		Transform cell = GlobalData.CloneItem(transform, transform.Find("Item"));
		cell.name = itemId.ToString();
		cell.gameObject.SetActive(true);
		ItemClientData itemClientData = TableTool.GetTableDataRow<ItemClientData>(TableType.ItemClientData, itemId);
		TsTools.FindChildCom<UILabel>(cell, "Name").text = itemClientData.GetName();
		UIHelper.UpdateLabel(TsTools.FindChildCom<UILabel>(cell, "Num"), count);
		m_cells.Add(cell);
	}
}
