/*
 * Describes one column of an item list: its header, category, sizing, visibility and report flags,
 * plus the delegates that turn a row's key abstraction into a cell value, a sort value, display
 * text and a tooltip. Every public constructor passes through a private constructor that clamps
 * the minimum width, supplies fallback delegates and sets the initial position. Only the two
 * static factories mark a column as a checkbox or bookmark column, each with its own fixed key.
 * Callers read values through the public Get methods, which call the stored delegates.
 */
using System;
using System.Drawing;
using System.Linq;
using EvidenceCenter.Base.TypeConverting;
using EvidenceCenter.Ui.Controller.Filters;

namespace EvidenceCenter.Forms.MainForm
{
    public class ItemListColumnInfoBase : IItemListColumnInfoBase
    {
        /// <summary>
        /// Fixed keys for the two special columns made by CreateCheckboxColumn and
        /// CreateBookmarkColumn, so every instance of either column gets the same Key.
        /// </summary>
        private static Guid CheckboxColumnKey = new Guid("{80F03859-7F8C-495C-8B49-82DF7426C1C1}");
        private static Guid BookmarkColumnKey = new Guid("{8B10C8CF-0384-4C65-AE73-5EFF69608D49}");

        /// <summary>
        /// Default InitialPosition given to every column by the private constructor; it stays 1500
        /// until the InitialPosition setter is called.
        /// </summary>
        private const Int32 MaxInitialPosition = 1500;

        public const Int32 IconColumnInitialPosition = 10;

        private String m_origName;
        private String m_headerText;
        private readonly String m_orderProperty;
        private Boolean m_initialVisible;
        private Boolean m_isReportOnly;
        private readonly Boolean m_isCheckBoxColumn;
        private readonly Boolean m_isBookmarkColumn;
        private Boolean m_IsWithBoldInlines;
        private Boolean m_isIconColumn;
        private Boolean m_ignoreLocalization;
        private String m_Category;
        private Boolean m_IsExcludedFromReport;
        private Guid m_key;
        private Int32 m_minimumWidth;
        private ColumnAutosizeType m_AutosizeMode;
        private Int32 m_width;
        private Boolean _visibleSet = false;
        private Int32 m_initialPosition;
        private SupportedConverterTypes m_Type;

        /// <summary>
        /// Value delegate from the constructor; GetValueByKeyAbstraction returns null when it is
        /// null, and the generic string and tooltip conversions both read values through it.
        /// </summary>
        private readonly Func<object, object> getValueByKeyAbstraction;
        /// <summary>
        /// Sort-value delegate; when none is given, the constructor stores the value delegate here,
        /// so sorting uses the same value as the cell.
        /// </summary>
        private readonly Func<object, object> getValueForOrderByKeyAbstraction;
        /// <summary>
        /// Display-text delegate; when none is given, it is GetStringValueByKeyAbstractionGeneric
        /// on this instance.
        /// </summary>
        private readonly Func<object, string> getStringValueByKeyAbstraction;
        /// <summary>
        /// Tooltip delegate; when a custom display-text delegate is given, the constructor stores
        /// that same delegate here, so the tooltip matches the cell text; otherwise the generic
        /// tooltip conversion is used.
        /// </summary>
        private readonly Func<object, string> getTooltipByKeyAbstraction;

        public String OriginalColumnName
        {
            get { return m_origName; }
            set { m_origName = value; }
        }

        public String HeaderText
        {
            get { return m_headerText; }
            set { m_headerText = value; }
        }

        /// <summary>
        /// Derived from AutosizeMode: true only for Fill. Setting false always writes None, so it
        /// also replaces any other mode that was set before.
        /// </summary>
        public Boolean IsFillSizeMode
        {
            get { return (AutosizeMode == ColumnAutosizeType.Fill); }
            set { AutosizeMode = (value) ? ColumnAutosizeType.Fill : ColumnAutosizeType.None; }
        }

        public String OrderProperty
        {
            get { return m_orderProperty; }
        }

        public Boolean InitialVisible
        {
            get { return m_initialVisible; }
            set { m_initialVisible = value; }
        }

        public Boolean IsReportOnly
        {
            get { return m_isReportOnly; }
            set { m_isReportOnly = value; }
        }

        public Boolean IsCheckBoxColumn
        {
            get { return m_isCheckBoxColumn; }
        }

        public Boolean IsBookmarkColumn
        {
            get { return m_isBookmarkColumn; }
        }

        public Boolean IsWithBoldInlines
        {
            get { return m_IsWithBoldInlines; }
            set { m_IsWithBoldInlines = value; }
        }

        /// <summary>
        /// Always false here; a derived class that overrides it to return true sends
        /// GetStringValueByKeyAbstractionGeneric through ColumnValueText.Format instead of the
        /// generic conversion.
        /// </summary>
        public virtual Boolean IsCalculatedValue
        {
            get { return false; }
        }

        public Boolean IsIconColumn
        {
            get { return m_isIconColumn; }
            protected set { m_isIconColumn = value; }
        }

        /// <summary>
        /// Derived from Type: true only when Type is SupportedConverterTypes.Image.
        /// </summary>
        public Boolean IsPictureColumn
        {
            get { return (Type == SupportedConverterTypes.Image); }
        }

        public Boolean IgnoreLocalization
        {
            get { return m_ignoreLocalization; }
            set { m_ignoreLocalization = value; }
        }

        public String Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        public Boolean IsExcludedFromReport
        {
            get { return m_IsExcludedFromReport; }
            set { m_IsExcludedFromReport = value; }
        }

        public Guid Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        public Int32 MinimumWidth
        {
            get { return m_minimumWidth; }
            set { m_minimumWidth = value; }
        }

        public ColumnAutosizeType AutosizeMode
        {
            get { return m_AutosizeMode; }
            set { m_AutosizeMode = value; }
        }

        public Int32 Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public Boolean Visible
        {
            // Until Visible is assigned, the getter reports InitialVisible. Once assigned, the
            // stored value is returned to callers.
            get { return _visibleSet ? _visible : InitialVisible; }
            set 
            { 
                _visibleSet = true; 
                _visible = value; 
            }
        }

        /// <summary>
        /// The private constructor sets this to MaxInitialPosition (1500) for every column, so it
        /// keeps that value unless a caller assigns another one.
        /// </summary>
        public Int32 InitialPosition
        {
            set
            {
                m_initialPosition = value;
            }

            get { return m_initialPosition; }
        }

        public SupportedConverterTypes Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        #region constructors

        /// <summary>
        /// Uses the fixed default category and no sort delegate, so sorting falls back to the value
        /// delegate; the checkbox and bookmark flags are false.
        /// </summary>
        public ItemListColumnInfoBase(Guid key, String headerText, String orderProperty,
                                      Func<object, object> getValueByKeyAbstraction)
            : this(key, headerText, false, false, 0, orderProperty, "Properties_Terms_General", getValueByKeyAbstraction, null)
        {
        }

        public ItemListColumnInfoBase(Guid key, String headerText, String orderProperty, String category, 
                                      Func<object, object> getValueByKeyAbstraction)
            : this(key, headerText, false, false, 0, orderProperty, category, getValueByKeyAbstraction, null)
        {
        }

        /// <summary>
        /// Passes through the eight-argument public constructor below to the private constructor,
        /// with the default category and no sort delegate.
        /// </summary>
        public ItemListColumnInfoBase(Guid key, String headerText, Boolean isFillSizeMode, 
                                      Int32 minWidth, String orderProperty, 
                                      Func<object, object> getValueByKeyAbstraction)
            : this(key, headerText, isFillSizeMode, minWidth, orderProperty, "Properties_Terms_General",
                   getValueByKeyAbstraction, null)
        {
        }

        public ItemListColumnInfoBase(
            Guid key, String headerText, Boolean isFillSizeMode, Int32 minWidth, String orderProperty, 
            String category, Func<object, object> getValueByKeyAbstraction, Func<object, object> getValueForOrderByKeyAbstraction)
            : this(key, headerText, false, isFillSizeMode, minWidth, orderProperty, category, getValueByKeyAbstraction,
                   getValueForOrderByKeyAbstraction, null)
        {
        }

        public ItemListColumnInfoBase(
            Guid key, String headerText, String orderProperty, Func<object, object> getValueByKeyAbstraction,
            Func<object, object> getValueForOrderByKeyAbstraction)
            : this(key, headerText, false, false, 0, orderProperty, "Properties_Terms_General", getValueByKeyAbstraction,
                   getValueForOrderByKeyAbstraction)
        {
        }

        /// <summary>
        /// Empty header and order property, a value delegate that always returns null, and
        /// isCheckBoxColumn true; minWidth 0 becomes a MinimumWidth of 4, and the column is
        /// excluded from reports.
        /// </summary>
        public static ItemListColumnInfoBase CreateCheckboxColumn()
        {
            return new ItemListColumnInfoBase(
                CheckboxColumnKey, String.Empty, true, false, 0, String.Empty, "Properties_Terms_General",
                obj => null);
        }

        /// <summary>
        /// Like the checkbox column, but only the trailing isBookmarkColumn argument is true, so
        /// IsBookmarkColumn is set and IsCheckBoxColumn stays false.
        /// </summary>
        public static ItemListColumnInfoBase CreateBookmarkColumn()
        {
            return new ItemListColumnInfoBase(
                BookmarkColumnKey, String.Empty, false, false, 0, String.Empty, "Properties_Terms_General",
                obj => null, null, null, true);
        }

        public ItemListColumnInfoBase(Guid key, String headerText, Boolean isFillSizeMode, Int32 minWidth,
                                      String orderProperty, Func<object, object> getValueByKeyAbstraction,
                                      Func<object, object> getValueForOrderByKeyAbstraction)
            : this(key, headerText, isFillSizeMode, minWidth, orderProperty, getValueByKeyAbstraction,
                   getValueForOrderByKeyAbstraction, null)
        {
        }

        /// <summary>
        /// Always uses a non-fill size mode and passes through the seven-argument constructor
        /// above, which in turn reaches the private constructor with the default category.
        /// </summary>
        public ItemListColumnInfoBase(Guid key, String headerText, Int32 minWidth, String orderProperty,
                                      Func<object, object> getValueByKeyAbstraction,
                                      Func<object, object> getValueForOrderByKeyAbstraction)
            : this(key, headerText, false, minWidth, orderProperty, getValueByKeyAbstraction,
                   getValueForOrderByKeyAbstraction, null)
        {
        }

        public ItemListColumnInfoBase(
            Guid key, String headerText, Boolean isFillSizeMode, Int32 minWidth, String orderProperty,
            Func<object, object> getValueByKeyAbstraction, Func<object, object> getValueForOrderByKeyAbstraction,
            Func<object, string> getStringValueByKeyAbstraction)
            : this(key, headerText, isFillSizeMode, minWidth, orderProperty, "Properties_Terms_General",
                   getValueByKeyAbstraction, getValueForOrderByKeyAbstraction, getStringValueByKeyAbstraction)
        {
        }

        public ItemListColumnInfoBase(
            Guid key, String headerText, Boolean isFillSizeMode, Int32 minWidth, String orderProperty,
            String category, Func<object, object> getValueByKeyAbstraction,
            Func<object, object> getValueForOrderByKeyAbstraction, Func<object, string> getStringValueByKeyAbstraction)
            : this(key, headerText, false, isFillSizeMode, minWidth, orderProperty, category, getValueByKeyAbstraction,
                   getValueForOrderByKeyAbstraction, getStringValueByKeyAbstraction)
        {
        }
        #endregion


        /// <summary>
        /// Public field starting at None; nothing in this class reads it.
        /// </summary>
        public AtomicCriterionType FilterType = AtomicCriterionType.None;

        /// <summary>
        /// Backing value for Visible. The getter reads it only after the setter has run, so this
        /// starting value of true is never returned before that.
        /// </summary>
        private bool _visible = true;

        private ItemListColumnInfoBase(
            Guid key, String headerText, bool isCheckBoxColumn, Boolean isFillSizeMode, Int32 minWidth, 
            String orderProperty, String category, Func<object, object> getValueByKeyAbstraction,
            Func<object, object> getValueForOrderByKeyAbstraction = null, 
            Func<object, string> getStringValueByKeyAbstraction = null,
            bool isBookmarkColumn = false)
        {
            Key = key;
            // Clamps only the constructor argument; for example, minWidth 0 gives 4 and minWidth
            // 20 gives 20. Later assignments to MinimumWidth are not clamped.
            MinimumWidth = Math.Max(minWidth, 4);
            HeaderText = headerText;
            // OriginalColumnName keeps the constructor's header text, while HeaderText can be
            // reassigned separately.
            OriginalColumnName = headerText;
            Category = category;
            IsFillSizeMode = isFillSizeMode;
            m_orderProperty = orderProperty;
            this.getValueByKeyAbstraction = getValueByKeyAbstraction;
            // This fallback means GetValueForOrderByKeyAbstraction gives the same result as
            // GetValueByKeyAbstraction unless a separate sort delegate is passed.
            this.getValueForOrderByKeyAbstraction = getValueForOrderByKeyAbstraction ?? getValueByKeyAbstraction;
            this.getStringValueByKeyAbstraction = getStringValueByKeyAbstraction ?? GetStringValueByKeyAbstractionGeneric;
            // This reads the parameter, not the field set on the line above, so a null parameter
            // gives the generic tooltip conversion rather than the generic string conversion.
            getTooltipByKeyAbstraction = getStringValueByKeyAbstraction ?? GetToolTipByKeyAbstractionGeneric;

            m_initialVisible = true;

            m_isCheckBoxColumn = isCheckBoxColumn;
            m_isBookmarkColumn = isBookmarkColumn;
            

            // The two special columns start excluded from reports; the setter can change this
            // later.
            IsExcludedFromReport = isCheckBoxColumn || isBookmarkColumn;

            InitialPosition = MaxInitialPosition;
        }

        public object GetValueByKeyAbstraction(object keyAbstraction)
        {
            // The null-conditional call returns null instead of throwing when no value delegate
            // was supplied.
            return getValueByKeyAbstraction?.Invoke (keyAbstraction);
        }

        private String GetToolTipByKeyAbstractionGeneric(Object keyAbstraction)
        {
            Object val = GetValueByKeyAbstraction(keyAbstraction);

            // Dates are checked before the null test; a boxed DateTime is never null, so the order
            // does not change the result. Tooltips and cell text use the same date formatting.
            if (val is DateTime)
            {
                return DateTimeFormatter.Format((DateTime)val, "");
            }

            // A null value gives a null tooltip, unlike the string conversion, which gives
            // String.Empty.
            if (val == null)
            {
                return (null);
            }

            // Images have no text form, so they get no tooltip.
            if (val is Image)
            {
                return (null);
            }

            string text = val.ToString();
            // Object.ToString without an override returns the runtime type's full name. When the
            // text equals that name, it carries no information and no tooltip is shown; for
            // example, a plain object produces "System.Object" and gets null.
            if (val.GetType().ToString().Equals(text, StringComparison.Ordinal))
            {
                return (null);
            }

            return (text);
        }

        public String GetToolTipByKeyAbstraction(Object keyAbstraction)
        {
            return (getTooltipByKeyAbstraction(keyAbstraction));
        }

        public Object GetValueForOrderByKeyAbstraction(Object keyAbstraction)
        {
            // The delegate is the sort delegate or, when none was given, the value delegate; this
            // call has no null check.
            return (getValueForOrderByKeyAbstraction(keyAbstraction));
        }

        private String GetStringValueByKeyAbstractionGeneric(Object keyAbstraction)
        {
            String text;
            Object val;

            // Calculated values skip the date, byte array and null handling below and go straight
            // to the ColumnValueText conversion.
            if (IsCalculatedValue)
            {
                return ColumnValueText.Format(GetValueByKeyAbstraction(keyAbstraction));
            }

            val = GetValueByKeyAbstraction(keyAbstraction);

            // Dates use the same DateTimeFormatter call as the tooltip, so a date cell and its
            // tooltip show the same text.
            if (val is DateTime)
            {
                return DateTimeFormatter.Format((DateTime)val, "");
            }

            // Raw byte arrays show as blank cells instead of the type name that ToString would
            // return.
            if (val is byte[])
            {
                return String.Empty;
            }

            text = (val == null) ? null : val.ToString();

            // Null values and empty strings both become String.Empty, so callers never get null
            // from this generic conversion; for example, a null value and "" both give
            // String.Empty, while 42 gives "42".
            return (String.IsNullOrEmpty(text) ? String.Empty : text);
        }

        public String GetStringValueByKeyAbstraction(Object keyAbstraction)
        {
            // Uses either the constructor's custom display-text delegate or the generic conversion
            // above.
            return getStringValueByKeyAbstraction(keyAbstraction);
        }

        /// <summary>
        /// Stored with a default of 0 and not used anywhere else in this class.
        /// </summary>
        public int ReportColumnWeight
        {
            get { return m_ReportColumnWeight; }
            set { m_ReportColumnWeight = value; }
        }
        private int m_ReportColumnWeight;
    }
}
