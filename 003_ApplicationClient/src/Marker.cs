public sealed class Marker
{
}
