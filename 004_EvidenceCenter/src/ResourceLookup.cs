public static class ResourceLookup
{
	/// <summary>
	/// The builder is fetched again on every call and never cached, so each shortcut uses whatever
	/// builder the application currently provides.
	/// </summary>
	static global::SqlExpressionBuilder GetBuilder()
	{
		return global::AppServices.GetNetworkFilter().SqlExpression;
	}

	/// <summary>
	/// Each shortcut forwards its arguments unchanged to the builder method of the same role and
	/// returns the SQL condition text it produces.
	/// </summary>
	public static string Translate(string key, object params_object)
	{
		// The third argument is always passed as null here and in the other comparison shortcuts,
		// so callers cannot supply it through this class.
		return global::ResourceLookup.GetBuilder().Equal(key, params_object, null);
	}

	public static string GetPath(string key)
	{
		return global::ResourceLookup.GetBuilder().Not(key);
	}

	public static string Evaluate(string key, object params_object)
	{
		return global::ResourceLookup.GetBuilder().GreaterThan(key, params_object, null);
	}

	public static string Parse(string key, object params_object)
	{
		return global::ResourceLookup.GetBuilder().GreaterThanOrEqual(key, params_object, null);
	}

	public static string Apply(string key, object params_object)
	{
		return global::ResourceLookup.GetBuilder().LessThanOrEqual(key, params_object, null);
	}

	/// <summary>
	/// Builds a column reference rather than a condition; the load mode is passed through as given.
	/// </summary>
	public static string LookupWithOptions(string key, string prefix, global::LoadMode formatting)
	{
		return global::ResourceLookup.GetBuilder().FormatColumnReference(key, prefix, formatting);
	}

	public static string LookupIds(string key, System.Collections.Generic.IEnumerable<int> indexes)
	{
		return global::ResourceLookup.GetBuilder().InList(key, indexes);
	}

	public static string ParseKeyed(string key, string prefix)
	{
		return global::ResourceLookup.GetBuilder().In(key, prefix);
	}

	public static string GetValue(string key)
	{
		return global::ResourceLookup.GetBuilder().IsNotNull(key);
	}

	public static string Lookup(string key)
	{
		return global::ResourceLookup.GetBuilder().IsNull(key);
	}

	public static string LookupWithArg(string key, object params_object)
	{
		return global::ResourceLookup.GetBuilder().LessThan(key, params_object, null);
	}

	public static string ApplyDefault(string key, string prefix)
	{
		return global::ResourceLookup.GetBuilder().And(key, prefix);
	}

	public static string LookupPair(string key, string prefix)
	{
		return global::ResourceLookup.GetBuilder().Or(key, prefix);
	}
}
