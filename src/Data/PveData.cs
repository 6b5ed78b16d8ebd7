namespace Data
{
    /// <summary>
    /// The player's pve state, kept by DataManager beside the alliance state.
    /// </summary>
    public class PveData
    {
        public PveData()
        {
        }

        public void Init()
        {
        }
    }
}
