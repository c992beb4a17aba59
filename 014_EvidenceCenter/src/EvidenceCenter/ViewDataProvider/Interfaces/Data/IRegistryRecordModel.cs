namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Registry value shown as strings for display.
    /// </summary>
    public interface IRegistryRecordModel : IKeyAbstraction
    {
        /// <summary>
        /// Registry value name (or 'Default', if Name property is empty).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Registry value type (and value subtype) as string.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Registry value data.
        /// </summary>
        string Value { get; }
    }
}
