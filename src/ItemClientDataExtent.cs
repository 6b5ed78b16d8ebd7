/*
 * Extension helpers for ItemClientData that build display text and answer item checks.
 * GetQualityName and GetTypeName accept an ItemData, and when it is null they look up the server
 * row with the client row's id. IsType tests a bit in the tab mask, and IsShield compares against
 * one fixed item id.
 */
using System;


/// <summary>
/// 道具客户端扩展
/// </summary>
public static class ItemClientDataExtent
{
	/// <summary>
	/// 获取道具名字
	/// </summary>
	public static string GetName(this ItemClientData p_itemClientData)
	{
		if (p_itemClientData == null)
		{
			return string.Empty;
		}

		string str = LanguageString.GetLang(p_itemClientData.name);

		// The localized name is a format string whose placeholder takes text_para1.
		return StringUtils.Format(str, p_itemClientData.text_para1);
	}
	public static bool IsShield(int itemID)
	{
		return itemID == 220003 ;
	}

	public static bool IsType(this ItemClientData p_itemClientData, int type)
	{
		// type picks one bit of tab: type 3 gives mask 8, so tab 12 (binary 1100) matches and tab
		// 4 does not.
		int value = 1 << type;

		if ((value & p_itemClientData.tab) == value)
		{
			return true;
		}

		return false;
	}

	//是否是勋章
	public static string GetQualityName(this ItemClientData ClientData, ItemData item)
	{
		if (item == null)
		{
			item = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, ClientData.id);
		}

		if (item == null)
		{
			// "none" marks a missing server row. It is distinct from the empty string returned for
			// items that are not medals.
			return "none";
		}

		ItemType type = (ItemType) item.type;

		if (type == ItemType.Medal)
		{
			return ClientData.quality.ToString();
		}

		return string.Empty;
	}

	public static string GetTypeName(this ItemClientData ClientData, ItemData item)
	{
		if (item == null)
		{
			item = TableTool.GetTableDataRow<ItemData>(TableType.ItemServerData, ClientData.id);
		}

		if (item == null)
		{
			return "none";
		}

		switch ((ItemType)item.type)
		{
			case ItemType.TimeUpSpeed: 
			case ItemType.Wood:        
			case ItemType.Stone:       
			case ItemType.Ore:         
			case ItemType.Food:        
			case ItemType.Silver:      
			case ItemType.Gold:        
			case ItemType.Special:  
			case ItemType.Trophies:
			case ItemType.TrophiesDebris:   
				break;

			case ItemType.Medal:
				return LanguageString.GetLang("YXui_003");

			case ItemType.MarthUpSpeed:
			case ItemType.MarthBack:
			case ItemType.ChangeName:
			case ItemType.ChangeNickName:
				break;
			default:
				// Any item type not listed above throws, so a new ItemType value needs a case
				// here.
				throw new ArgumentOutOfRangeException();
		}

		return item.type.ToString();
	}
}
