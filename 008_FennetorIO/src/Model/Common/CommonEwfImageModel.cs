/*
 * Provides an image model whose signature check returns false for every path and whose metadata
 * patch does nothing.
 */
using System.Collections.Generic;

namespace Fennetor.IO.Model.Common
{
    public class CommonEwfImageModel : Interfaces.IEwfImageModel
    {
        public bool CheckFileSignatureSafe(string filepath)
        {
            return false;
        }

        public void PatchMetadata(Dictionary<string, string> props)
        {
        }
    }
}
