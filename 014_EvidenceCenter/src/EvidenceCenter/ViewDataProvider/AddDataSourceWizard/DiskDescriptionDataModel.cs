/*
 * Describes one entry of the add-data-source wizard. A subclass constructor fixes its
 * selection-page data type once, and the text, path, grouping and size fields are filled in
 * afterwards. Subclasses must supply ToolTip and Type. Every other property simply stores and
 * returns its backing field, with no checks or conversion, so whoever populates an item decides
 * what each value holds.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    using System;
    using System.Text;
    using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

	/// <summary>
	/// disk data model description for wizard.
	/// </summary>
	public abstract class DiskDescriptionDataModel : NotifyPropertyChangedBase, IDiskDescriptionDataModel
	{
		#region Fields (10) 

		private string _description;
		/// <summary>
		/// The raw size is a long, its unit is kept separately in Uom, and a ready-made text form
		/// is kept in FormattedMeasure. Nothing here keeps these three in step, so a change to
		/// Measure must be mirrored in the other two by the caller.
		/// </summary>
		private long _measure;
		private string _uom;
        private string _path;
        private string _groupId;
	    private bool _physical;
	    private string _formattedMeasure;
        private string _subDescription;
        private string _subtype;
		/// <summary>
		/// Readonly and assigned only in the constructor, so an item's data type cannot change
		/// after it is created.
		/// </summary>
		private readonly SelectionPageDataType _dataType;
		#endregion Fields 

		#region Properties (11) 


        /// <summary>
        /// Each subclass builds its own tooltip text, returned as a StringBuilder.
        /// </summary>
        public abstract StringBuilder ToolTip { get; }

		/// <summary>
		/// Gets or sets the description of disk data
		/// </summary>
		public string Description 
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Gets or sets the measure value
		/// </summary>
		public long Measure 
		{
			get { return _measure; }
			set { _measure = value; }
		}

		/// <summary>
		/// Gets or sets the mesure unit of measure
		/// </summary>
		public string Uom 
		{
			get { return _uom; }
			set { _uom = value; }
		}

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Gets or sets the group id.
        /// </summary>
        public string GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

	    public bool Physical
	    {
	        get { return _physical; }
            set { _physical = value; }
	    }

	    public string FormattedMeasure
	    {
	        get { return _formattedMeasure; }
            set { _formattedMeasure = value; }
	    }

	    public string SubDescription 
	    { 
	        get { return _subDescription; }
            set { _subDescription = value; }
	    }

	    public string Subtype
	    {
	        get { return _subtype; }
            set { _subtype = value; }
	    }

        public SelectionPageDataType DataType
	    {
	        get { return _dataType; }
	    }

	    /// <summary>
	    /// Unlike the other string properties this is abstract and read-only, so the value comes
	    /// from the subclass rather than being set by callers.
	    /// </summary>
	    public abstract string Type { get; }

		#endregion Properties 

        #region Constructor

        /// <summary>
        /// Protected, so only subclasses can create items, and each one must pass the data type
        /// here.
        /// </summary>
        protected DiskDescriptionDataModel(SelectionPageDataType dataType)
        {
	        _dataType = dataType;
        }

        #endregion Constructor
	}
}
