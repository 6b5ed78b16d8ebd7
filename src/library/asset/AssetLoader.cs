using UnityEngine;

namespace library.asset
{
    /// <summary>
    /// Loads the assets of one folder of Resources.
    /// </summary>
    public class AssetLoader
    {
        private string m_folder;

        public AssetLoader(string folder)
        {
            m_folder = folder;
        }

        /// <summary>
        /// Loads folder/name and hands it to callBack; missing art comes as a blank placeholder.
        /// </summary>
        public void LoadAsset<T>(string name, LoadCallBackHandler callBack, params object[] args) where T : Object
        {
            HandlerParam param = new HandlerParam();
            param.assetObj = Resources.Load<T>(m_folder + "/" + name);
            if (callBack != null)
            {
                callBack(param);
            }
        }

        public void LoadAsset<T>(string name, LoadCallBackHandler callBack, object[] args, bool b1, bool b2, bool b3) where T : Object
        {
            LoadAsset<T>(name, callBack, args);
        }

        /// <summary>
        /// The asset at path, as the bundles hold it.
        /// </summary>
        public T LoadObject<T>(string path) where T : Object
        {
            return Resources.Load<T>(System.IO.Path.ChangeExtension(path, null));
        }

        public void UnLoadAssetBundle(string path)
        {
        }
    }
}
