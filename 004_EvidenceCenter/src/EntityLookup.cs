/// <summary>
/// Static front that sends each call to the QueryFactory found at
/// AppServices.GetPrimaryFilter().SqlExpressionEx and returns its result unchanged. Most methods
/// yield ValueNode parts from a key and an argument object. Merge and Combine join two nodes
/// through the factory's Conjoin and Disjoin, so the parts can nest. Describe hands a finished node
/// to Compile for its string form. Inspect is the one method that returns a TextTerm, through Bind.
/// </summary>
public static class EntityLookup
{
	/// <summary>
	/// The factory is looked up on every call rather than kept, so a change to the primary filter's
	/// factory shows up at the next call.
	/// </summary>
	static global::QueryFactory GetFactory()
	{
		return global::AppServices.GetPrimaryFilter().SqlExpressionEx;
	}

	public static global::TextTerm Inspect(string key, object params_object)
	{
		return global::EntityLookup.GetFactory().Bind(key, params_object);
	}

	public static global::ValueNode Refresh(global::ValueNode error_a)
	{
		return global::EntityLookup.GetFactory().Wrap(error_a);
	}

	public static global::ValueNode Find(string key, object params_object)
	{
		return global::EntityLookup.GetFactory().Table(key, params_object);
	}

	public static global::ValueNode Fetch(string key, object params_object, string prefix = null)
	{
		return global::EntityLookup.GetFactory().Aliased(key, params_object, prefix);
	}

	public static global::ValueNode Open(string key, object params_object)
	{
		return global::EntityLookup.GetFactory().Property(key, params_object);
	}

	public static global::ValueNode LoadWithOptions(string key, string prefix, global::LoadMode formatting)
	{
		return global::EntityLookup.GetFactory().Relation(key, prefix, formatting);
	}

	public static global::ValueNode LoadIds(string key, System.Collections.Generic.IEnumerable<int> indexes)
	{
		return global::EntityLookup.GetFactory().InList(key, indexes);
	}

	public static global::ValueNode LoadWithArg(string key, object params_object)
	{
		return global::EntityLookup.GetFactory().Compare(key, params_object);
	}

	public static global::ValueNode GetByKey(string key)
	{
		return global::EntityLookup.GetFactory().Identifier(key);
	}

	public static global::ValueNode Load(string key)
	{
		return global::EntityLookup.GetFactory().Raw(key);
	}

	/// <summary>
	/// Unlike Fetch, this goes to Named, though both pass the same key, argument object and
	/// optional prefix.
	/// </summary>
	public static global::ValueNode LoadOrDefault(string key, object params_object, string prefix = null)
	{
		return global::EntityLookup.GetFactory().Named(key, params_object, prefix);
	}

	public static global::ValueNode Merge(global::ValueNode error_a, global::ValueNode error_b)
	{
		return global::EntityLookup.GetFactory().Conjoin(error_a, error_b);
	}

	public static global::ValueNode Combine(global::ValueNode error_a, global::ValueNode error_b)
	{
		return global::EntityLookup.GetFactory().Disjoin(error_a, error_b);
	}

	/// <summary>
	/// This is the only step that turns a node into a string, so the nodes built above stay as
	/// ValueNode until they reach here.
	/// </summary>
	public static string Describe(global::ValueNode localized_error)
	{
		return global::EntityLookup.GetFactory().Compile(localized_error);
	}
}
