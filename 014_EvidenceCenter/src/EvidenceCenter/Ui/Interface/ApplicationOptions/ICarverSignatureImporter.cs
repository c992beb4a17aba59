/*
 * Turns the file at a given path into a SignatureDescriptorStorage through a single Parse call,
 * the only member this contract declares.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.Ui.Interface.ApplicationOptions
{
    public interface ICarverSignatureImporter
    {
        SignatureDescriptorStorage Parse(string filePath);
    }
}
