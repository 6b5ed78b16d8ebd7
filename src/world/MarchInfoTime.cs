using System;

namespace world
{
    /// <summary>
    /// What the march views read from a march: its time left and what may be done with it.
    /// </summary>
    public partial class MarchInfo
    {
        /// <summary>
        /// Time until endTime by the server clock; negative once it has passed.
        /// </summary>
        public TimeSpan LeftTime
        {
            get { return TimeUtil.ConverIntToDateTime(endTime) - GlobalData.GetServerDateTime(); }
        }

        public bool IsCanBackHome
        {
            get { return state != (int)EmMarchState.RETURNING && state != (int)EmMarchState.ARRIVED_HOME; }
        }

        public bool IsCanSpeedUp
        {
            get { return state == (int)EmMarchState.MARCHING || state == (int)EmMarchState.RETURNING; }
        }

        /// <summary>
        /// A march that stays where it is has no countdown.
        /// </summary>
        public bool IsNoTimer
        {
            get { return state == (int)EmMarchState.ENCAMPING || state == (int)EmMarchState.GARRISON || state == (int)EmMarchState.OCCUPY; }
        }
    }
}
