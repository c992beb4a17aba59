/*
 * EWF image operations: a signature check by path, and metadata patching.
 */
using System.Collections.Generic;

namespace Fennetor.IO.Interfaces
{
    public interface IEwfImageModel
    {
        bool CheckFileSignatureSafe(string filepath);

        void PatchMetadata(Dictionary<string, string> props);
    }
}
