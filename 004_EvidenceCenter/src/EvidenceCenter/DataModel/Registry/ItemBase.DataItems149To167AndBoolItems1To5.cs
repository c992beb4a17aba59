/*
 * Private properties that read and write fields of ItemBase with no checks or conversion, so a get
 * returns exactly what the last set stored, null included. Because they are private, only code
 * inside ItemBase can use them, and a write through any of them changes state that every other
 * ItemBase member reading the same field will see.
 */
namespace EvidenceCenter.DataModel.Registry;

public partial class ItemBase : ArtifactModelBase<ItemBase>, Base.Registry.IItemBase, Base.IProfileItemKeyAbstraction, IOrderedItem, EvidenceCenter.Base.IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
{
    #region DataItems
    /// <summary>
    /// Unlike most of its neighbours, this property is backed by cachedDetail rather than a field
    /// named after it, so writing here changes whatever else reads cachedDetail.
    /// </summary>
    private string DataItem149
    {
        get => cachedDetail;
        set => cachedDetail = value;
    }
    private string DataItem150
    {
        get => dataItem150Value;
        set => dataItem150Value = value;
    }
    private string DataItem151
    {
        get => dataItem151Value;
        set => dataItem151Value = value;
    }
    private string DataItem152
    {
        get => dataItem152Value;
        set => dataItem152Value = value;
    }
    /// <summary>
    /// Backed by categoryValue, so setting it replaces that field for every ItemBase member that
    /// reads it.
    /// </summary>
    private string DataItem153 
    {
        get => categoryValue;
        set => categoryValue = value;
    }
    private string DataItem154
    {
        get => dataItem154Value;
        set => dataItem154Value = value;
    }
    private string DataItem155
    {
        get => dataItem155Value;
        set => dataItem155Value = value;
    }
    private string DataItem156
    {
        get => dataItem156Value;
        set => dataItem156Value = value;
    }
    private string DataItem157
    {
        get => dataItem157Value;
        set => dataItem157Value = value;
    }
    private string DataItem158 
    {
        get => dataItem158Value;
        set => dataItem158Value = value;
    }
    private string DataItem159 
    {
        get => dataItem159Value;
        set => dataItem159Value = value;
    }
    private string DataItem160
    {
        get => dataItem160Value;
        set => dataItem160Value = value;
    }
    private string DataItem161 
    {
        get => dataItem161Value;
        set => dataItem161Value = value;
    }
    private string DataItem162 
    {
        get => dataItem162Value;
        set => dataItem162Value = value;
    }
    private string DataItem163
    {
        get => dataItem163Value;
        set => dataItem163Value = value;
    }
    /// <summary>
    /// Backed by commentValue2, not by a field named after the property.
    /// </summary>
    private string DataItem164
    {
        get => commentValue2;
        set => commentValue2 = value;
    }
    private string DataItem165
    {
        get => dataItem165Value;
        set => dataItem165Value = value;
    }
    private string DataItem166
    {
        get => dataItem166Value;
        set => dataItem166Value = value;
    }
    /// <summary>
    /// Backed by codeValue and stored as given, so an empty or null string is kept as is.
    /// </summary>
    private string DataItem167
    {
        get => codeValue;
        set => codeValue = value;
    }
    /// <summary>
    /// Each flag keeps three states (true, false and null) and passes them through unchanged, so a
    /// null is not turned into false here.
    /// </summary>
    private bool? BoolItem1
    {
        get => boolItem1Value;
        set => boolItem1Value = value;
    }
    private bool? BoolItem2
    {
        get => boolItem2Value;
        set => boolItem2Value = value;
    }
    private bool? BoolItem3
    {
        get => boolItem3Value;
        set => boolItem3Value = value;
    }
    private bool? BoolItem4
    {
        get => boolItem4Value;
        set => boolItem4Value = value;
    }
    /// <summary>
    /// The last flag follows the same pass-through as BoolItem1 to BoolItem4.
    /// </summary>
    private bool? BoolItem5
    {
        get => boolItem5Value;
        set => boolItem5Value = value;
    }
    
    #endregion
}
