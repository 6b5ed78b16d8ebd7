using System.Collections.Generic;
using LitJson;

public static class JsonParser
{
    /// <summary>
    /// The reminders as a JSON array of objects with the PushData field names.
    /// </summary>
    public static string ConverList2Json(List<PushData> list)
    {
        return JsonMapper.ToJson(list);
    }
}
