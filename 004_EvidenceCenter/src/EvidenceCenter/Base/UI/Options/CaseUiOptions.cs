/*
 * Case UI options that keep the key of the active tab.
 */
namespace EvidenceCenter.Base.UI.Options
{
  public class CaseUiOptions : BaseOptions
  {
    public string ActiveTabKey { get; set; }
  }
}
