namespace EvidenceCenter.Database.Interface
{
    /// <summary>
    /// Writes model objects back to the case database.
    /// </summary>
    public interface IDatabaseModels
    {
        /// <summary>
        /// Writes the given columns of the model's row; values[i] goes to columns[i].
        /// </summary>
        void Update(object model, string[] columns, object[] values);
    }
}
