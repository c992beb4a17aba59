/*
 * Parses a signatures string into a SignatureDescriptorStorage and tells which file extensions it
 * handles.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.Forms
{
  public interface ICarverSignatureParser
  {
    SignatureDescriptorStorage Parse(string signatures);

    bool IsMyExtension(string fileExtension);
  }
}
