namespace EvidenceCenter.ViewDataProvider.Results
{
    /// <summary>
    /// The hash-set database a dialog picked: the hash list it is built from, its label and
    /// description, whether the search uses it, and its kind.
    /// </summary>
    public class HashSetResult : ReturnedResultBase
    {
        public HashSetResult(string path, string label, string description, bool isEnabled, HashSetDescriptorType type)
        {
            Path = path;
            Label = label;
            Description = description;
            IsEnabled = isEnabled;
            Type = type;
        }

        public string Path { get; }

        public string Label { get; }

        public string Description { get; }

        public bool IsEnabled { get; }

        public HashSetDescriptorType Type { get; }
    }
}
