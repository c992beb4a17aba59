/// <summary>
/// Builds SQL condition strings by sending each call to the SqlExpressionBuilder found at
/// AppServices.GetNetworkFilter().SqlExpression, fetched again on each call. Each result is a plain
/// string, and And, Or and Not take strings made here. That lets conditions nest, for example
/// And(Equal("a", 1), IsNull("b")).
/// </summary>
public static class ResourceLookup
{
	static global::SqlExpressionBuilder GetBuilder()
	{
		return global::AppServices.GetNetworkFilter().SqlExpression;
	}

	/// <summary>
	/// The builder's third argument is always null for Equal and the other value comparisons below.
	/// </summary>
	public static string Equal(string column, object value)
	{
		return global::ResourceLookup.GetBuilder().Equal(column, value, null);
	}

	public static string Not(string condition)
	{
		return global::ResourceLookup.GetBuilder().Not(condition);
	}

	public static string GreaterThan(string column, object value)
	{
		return global::ResourceLookup.GetBuilder().GreaterThan(column, value, null);
	}

	public static string GreaterThanOrEqual(string column, object value)
	{
		return global::ResourceLookup.GetBuilder().GreaterThanOrEqual(column, value, null);
	}

	public static string LessThanOrEqual(string column, object value)
	{
		return global::ResourceLookup.GetBuilder().LessThanOrEqual(column, value, null);
	}

	public static string FormatColumnReference(string column, string paramName, global::LoadMode mode)
	{
		return global::ResourceLookup.GetBuilder().FormatColumnReference(column, paramName, mode);
	}

	/// <summary>
	/// Takes integer values, while In below takes its list as one string that is already formatted.
	/// </summary>
	public static string InList(string column, System.Collections.Generic.IEnumerable<int> values)
	{
		return global::ResourceLookup.GetBuilder().InList(column, values);
	}

	public static string In(string column, string list)
	{
		return global::ResourceLookup.GetBuilder().In(column, list);
	}

	public static string IsNotNull(string column)
	{
		return global::ResourceLookup.GetBuilder().IsNotNull(column);
	}

	public static string IsNull(string column)
	{
		return global::ResourceLookup.GetBuilder().IsNull(column);
	}

	public static string LessThan(string column, object value)
	{
		return global::ResourceLookup.GetBuilder().LessThan(column, value, null);
	}

	/// <summary>
	/// Both sides must already be condition strings, such as results from the methods above.
	/// </summary>
	public static string And(string left, string right)
	{
		return global::ResourceLookup.GetBuilder().And(left, right);
	}

	public static string Or(string left, string right)
	{
		return global::ResourceLookup.GetBuilder().Or(left, right);
	}
}
