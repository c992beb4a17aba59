/*
 * Models one selection-page list item. It pairs a SelectionPageDataType, fixed at construction,
 * with description, sub-description and type texts that callers set freely. It matches the cloud
 * model above, but it is keyed by SelectionPageDataType and has no derived display name.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.ListViewDataRepresentation
{
    /// <summary>
    /// item data model with image and description.
    /// </summary>
    public class ImageWithDescriptionDataModel : ISelectionPageDataProvider
    {
        #region Fields (4) 

        /// <summary>
        /// Set only by the constructor, so the item's image choice cannot change later.
        /// </summary>
        private readonly SelectionPageDataType _dataType;
        private string _description;
        private string _subDescription;
        private string _type;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// constructor with data type.
        /// </summary>
        /// <param name="dataType">this type will determine what image coresponding to dataModel</param>
        public ImageWithDescriptionDataModel(SelectionPageDataType dataType)
        {
            _dataType = dataType;
        }

        #endregion Constructors 

        #region Properties (4) 

        public SelectionPageDataType DataType
        {
            get { return _dataType; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string SubDescription
        {
            get { return _subDescription; }
            set { _subDescription = value; }
        }

        /// <summary>
        /// Plain settable text, distinct from DataType. The two are not kept consistent here.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion Properties 
    }
}
