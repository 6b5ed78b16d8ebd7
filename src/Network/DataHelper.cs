using System.IO;

namespace Network
{
    public static class DataHelper
    {
        /// <summary>
        /// The protobuf message in data[offset .. offset+size); null when there is no data or it
        /// does not decode. An empty body is an empty message.
        /// </summary>
        public static T BytesToObject<T>(byte[] data, int offset, int size)
        {
            if (data == null)
            {
                return default(T);
            }
            try
            {
                using (MemoryStream stream = new MemoryStream(data, offset, size))
                {
                    return ProtoBuf.Serializer.Deserialize<T>(stream);
                }
            }
            catch (System.Exception)
            {
                return default(T);
            }
        }
    }
}
