/*
 * Models one cloud entry in a wizard list. Its CloudType is chosen at construction and stays
 * fixed, while the texts are set afterwards. DisplayName derives the label text from Description
 * on every read.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.ListViewDataRepresentation
{
    /// <summary>
    /// Cloud Data Model Representation.
    /// </summary>
    public class ImageWithDescriptionCloudDataModel : ICloudPageDataProvider
    {
        #region Fields (4) 
        
        private string _type;
        private string _description;
        private string _subDescription;
        /// <summary>
        /// Readonly. The constructor's documentation says this value selects the image shown for
        /// the entry.
        /// </summary>
        private readonly CloudType _dataType;

        #endregion Fields 

        #region Constructors (1) 
        
        /// <summary>
        /// constructor with data type.
        /// </summary>
        /// <param name="dataType">this type will determine what image coresponding to dataModel.</param> 
        public ImageWithDescriptionCloudDataModel(CloudType dataType)
        {
            _dataType = dataType;
        }

        #endregion Constructors 

        #region Properties (5) 

        public string Type
        {
            get { return _type; }
            set { _type = value; }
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
        
        public CloudType DataType
        {
            get { return _dataType; }
        }
        
        /// <summary>
        /// Computed on each read and never stored. Description must be set first, because a null
        /// Description throws when StartsWith is called.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // A leading underscore leaves the whole text unchanged, inner underscores
                // included: "_a_b" stays "_a_b". Otherwise a space is inserted before every
                // underscore: "a_b_c" becomes "a _b _c".
                if (Description.StartsWith("_"))
                    return Description;
                else
                    return Description.Replace("_", " _");
            }
        }

        #endregion Properties 
    }
}
