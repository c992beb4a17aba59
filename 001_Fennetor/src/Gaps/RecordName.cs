namespace Fennetor.Core.Evidence
{
    /// <summary>A record's name split into the account name and the id that follows it (empty when there is none).</summary>
    internal struct RecordName
    {
        public string Name;

        public string Id;
    }
}
