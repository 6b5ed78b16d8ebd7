public static class EffectBuffClientExtend
{
	public static string SpecialName(this EffectBuffClientData effectData, bool first = false)
	{
		if (string.IsNullOrEmpty(effectData.special_name))
		{
			return string.Empty;
		}

		// For "a|b", the second part is used unless first is true. A value with a single part
		// always yields arr[0].
		var arr = effectData.special_name.Split(new[] {'|'});
		if (arr.Length > 1 && !first)
		{
			return LanguageString.String(arr[1]);
		}

		return LanguageString.String(arr[0]);
	}
}
