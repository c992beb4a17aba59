/// <summary>
/// Holds one public string constant, fixed at compile time.
/// </summary>
public class ItemCountKeys
{
    public const string ItemCountName = "__NumOfItems";
}
