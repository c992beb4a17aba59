/// <summary>
/// A record that carries a place (region, locality, district).
/// </summary>
public interface ILocationItem
{
}
