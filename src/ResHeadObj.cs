/*
 * Shows a resource point's level and, when ownerUid is above zero, a collecting icon. The icon's
 * sprite shows whether the current user owns the point.
 */
using UnityEngine;

public class ResHeadObj : MapHeadObjBase
{
    [SerializeField]
    protected UILabel Level;

    [SerializeField]
    protected UISprite Collecting;

    public override void Refresh()
    {
        Level.text = PointInfo.level.ToString();
        Collecting.gameObject.SetActive(PointInfo.ownerUid > 0);

        var own = PointInfo.ownerUid == GlobalData.m_userInfo.userID;
        Collecting.spriteName = own ? "WorldMapRes_Own" : "WorldMapRes_Enemy";
    }
}
