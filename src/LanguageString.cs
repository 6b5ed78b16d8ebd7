/*
 * Looks up localized text in the TextData table by ID and picks the CN or US column according to
 * the static languageType. When no row exists, the ID itself is returned, so an untranslated key
 * shows up as its raw ID. String and GetLang differ only for languages other than CN and EN:
 * String falls back to US and GetLang to CN.
 */
using UnityEngine;

/// <summary>
/// 文本
/// </summary>
public class LanguageString
{
    /// <summary>
	/// 语言类型，默认为中文
	/// </summary>
    public static LANGUAGE_TYPE languageType = LANGUAGE_TYPE.CN;


    /// <summary>
    /// 取字符串
    /// </summary>
    public static string String(string textID)
    {
        var data = TableTool.GetTableDataRow<TextData>(TableType.TextData, textID);
        if (data == null)
        {
            return textID;
        }

        if (languageType == LANGUAGE_TYPE.CN)
        {
            return data.CN;
        }
        else if (languageType == LANGUAGE_TYPE.EN)
        {
            return data.US;
        }

        return data.US;
    }

    public static string GetLang(string id)
    {

        TextData td = TableTool.GetTableDataRow<TextData>(TableType.TextData, id);
        if (td == null)
        {
            return id;
        }

        if (languageType == LANGUAGE_TYPE.CN)
        {
            return td.CN;
        }
        else if (languageType == LANGUAGE_TYPE.EN)
        {
            return td.US;
        }

        return td.CN;
    }
		
    /// <summary>
    ///根据语言类型获取文本
    /// </summary>
    public static string Format(string id, params object[] args)
    {
        string str = GetLang(id);
        // string.Format throws FormatException if the text refers to more placeholders than args
        // supplies.
        return string.Format(str, args);
    }

}
