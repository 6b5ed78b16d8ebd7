/*
 * Holds one alliance flag; Init clears it to false until login sets it.
 */
namespace Data
{
    public class AllianceData
    {
        //是否是第一次进入联盟
        public bool IsFirst { get; set; }

        public void Init()
        {
            IsFirst = false;
        }
    }
}
