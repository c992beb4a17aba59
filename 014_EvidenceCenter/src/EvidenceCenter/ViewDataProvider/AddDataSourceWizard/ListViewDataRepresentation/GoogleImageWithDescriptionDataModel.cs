/*
 * Holds what one Google entry shows in the add data source wizard: its Google type, display name,
 * type, description and sub-description. Everything but DataType can be changed after
 * construction. DataType is a cloud type fixed by the constructor.
 */
using System;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.ListViewDataRepresentation {
public class GoogleImageWithDescriptionDataModel : IGoogleImageWithDescriptionDataModel {
    private GoogleType googleType;
    private string displayName;
    private string type;
    private string description;
    private string subDescription;
    /// <summary>
    /// Readonly and assigned only in the constructor, so DataType cannot change for the lifetime of
    /// the object, while every other property has a setter.
    /// </summary>
    private readonly CloudType dataType;

    public GoogleType GoogleType { get { return googleType; } set { googleType = value; } }
    public string DisplayName { get { return displayName; } set { displayName = value; } }
    public string Type { get { return type; } set { type = value; } }
    public string Description { get { return description; } set { description = value; } }
    public string SubDescription { get { return subDescription; } set { subDescription = value; } }
    public CloudType DataType { get { return dataType; } }

    /// <summary>
    /// Only the two type values are set here. DisplayName, Type, Description and SubDescription
    /// stay null until a caller assigns them.
    /// </summary>
    public GoogleImageWithDescriptionDataModel(CloudType dataType, GoogleType googleType) {
      this.dataType = dataType;
      this.GoogleType = googleType;
    }
  }
}
