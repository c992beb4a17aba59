/// <summary>
/// SQL fragments the records build their slice criteria from.
/// </summary>
public static class DBValues
{
    /// <summary>The Id placeholder comparison that SqlRepository.FindById fills in ("Id" + Equals gives "Id = @Id").</summary>
    public new const string Equals = " = @Id";
}
