/*
 * Lazily creates a single shared DataManager whose Init builds and initializes the PVE and
 * alliance data holders. The static PVE property reaches the PVE data through that instance.
 * OnLogin copies the first-alliance flag from a login response into the alliance data.
 */
using response;

namespace Data
{
    /// 数据管理类
    public class DataManager
    {
        private static DataManager _instance;

        public DataManager()
        {

        }

        /// 数据管理器
        public static DataManager Manager
        {
            get
            {
                // Init runs only here, so an instance built with the public constructor keeps Pve
                // and Alliance null.
                if (_instance == null)
                {
                    _instance = new DataManager();
                    _instance.Init();
                }
                return _instance;
            }
        }

        private void Init()
        {
            Pve = new PveData();
            Pve.Init();

            Alliance = new AllianceData();
            Alliance.Init();
        }

        /// pve数据
        public PveData Pve { get; set; }

        public static PveData PVE
        {
            get { return Manager.Pve; }
        }

        public AllianceData Alliance { get; set; }

        public void OnLogin(LoginResponse loginResponse)
        {
            Alliance.IsFirst = loginResponse.isFirstJoinAlliance;
        }
    }
}
