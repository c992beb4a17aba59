public enum Availability2
{
    Available,
    Unavailable
}
