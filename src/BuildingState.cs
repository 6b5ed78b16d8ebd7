/// <summary>
/// Values are implicit, so order defines them: Normal is 0 and NONE is 4. Add new states before
/// NONE only if stored numbers can shift.
/// </summary>
public enum BuildingState
{
  BuildingState_Normal,   //基本状态 正常状态
  BuildingState_Building, //建造
  BuildingState_Upgrade,  //升级
  BuildingState_Delete,   //拆除
  NONE,
}
