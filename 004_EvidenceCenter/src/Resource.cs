/// <summary>
/// Holds a resource's location, label and acquisition mode, all fixed at construction; only Target,
/// the user account, can be reassigned later.
/// </summary>
public sealed class Resource
{
    public string Label { get; private set; }

    public string Location { get; private set; }

    public AcquisitionMode Source { get; private set; }

    public IUserAccount Target { get; set; }

    public Resource(string location, string label, AcquisitionMode source)
    {
        Label = label;
        Location = location;
        Source = source;
    }
}
