/// <summary>
/// 士兵客户端数据扩展
/// </summary>
public static class SoldierClientDataExtend
{
    /// <summary>
	/// 士兵类型
	/// 0：ATT
	/// 1：GND
	/// 2：AIR
	/// 3：SUP
	/// 4: SPA
	/// 5：TRP
	/// 6：TRA
	/// 7: TRD
	/// 8：CTRL
	/// 9：SBDF
	/// 10：SBMG1
	/// 11：SBMG2
	/// 12：SBAT
	/// 13：SBHE
	/// 14：SBTP
	/// 15：SBTX2
	/// 16：SBWZ2
	/// 17：SBGJC
	/// </summary>
	public static string SoldierType(this SoldierClientData soldierClientData)
	{
		//陷阱需要特殊处理
		if (soldierClientData.IsTrap())
		{
			// Types 5 to 7 all share the text id SBtype_004.
			return StringUtils.Format("SBtype_004");
		}
		// type is 1-based and padded to three digits: type 2 gives "SBtype_001".
		// StringUtils.Format is used here only to build the id, and nothing is localized.
		return StringUtils.Format("SBtype_{0}", (soldierClientData.type - 1).ToString("000"));
	}

	/// <summary>
	/// Types 5, 6 and 7 count as traps.
	/// </summary>
	public static bool IsTrap(this SoldierClientData soldierClientData)
	{
		if (soldierClientData.type == 5)
		{
			return true;
		}

		if (soldierClientData.type == 6)
		{
			return true;
		}

		if (soldierClientData.type == 7)
		{
			return true;
		}
		return false;
	}
}
