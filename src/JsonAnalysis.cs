/*
 * Turns a JSON string into a T with LitJson's JsonMapper.
 */
using LitJson;

public static class JsonAnalysis
{
    public static T GetOjb<T>(string json)
    {
        return JsonMapper.ToObject<T>(json);
    }
}
