namespace Code.UI
{
    /// <summary>
    /// A wonder's extra data as the server sends it in JSON: the holding alliance's icon parts, its
    /// state (0 at peace) and when that state ends.
    /// </summary>
    public class ExtData
    {
        public int a_base;
        public int a_totem;
        public int a_color;
        public int state;
        public int finishTime;
    }
}
