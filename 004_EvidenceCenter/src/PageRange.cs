/// <summary>
/// Holds a start and end page as public mutable fields, with no check on their order.
/// </summary>
public class PageRange {
    public int StartPage;
    public int EndPage;
}
