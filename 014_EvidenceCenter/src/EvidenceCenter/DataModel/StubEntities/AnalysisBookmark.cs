namespace EvidenceCenter.DataModel.StubEntities
{
    /// <summary>
    /// A bookmark as the bookmark dialogs see it: its name and the id of its category.
    /// </summary>
    public class AnalysisBookmark
    {
        private readonly string _name;
        private readonly int _categoryId;

        public AnalysisBookmark(string name, int categoryId)
        {
            _name = name;
            _categoryId = categoryId;
        }

        public string Name()
        {
            return _name;
        }

        public int GetCategoryId()
        {
            return _categoryId;
        }
    }
}
