/// <summary>
/// Email-address preset, neither enabled nor active, whose name check is the base one that accepts
/// every name.
/// </summary>
public class EmailSearch : PredefinedSearchBase2
{
  public override string Name() => "Properties_Resources_EmailAddresses";
  public override string Pattern() => "Properties_Resources_SearchingForEmailAddresses";
  public override bool IsEnabled() => false;
  public override bool IsActive() => false;
  public override PredefinedSearchEnum Preset() => PredefinedSearchEnum.Email;
}
