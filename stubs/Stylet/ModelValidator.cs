// Stand-in for the Stylet package (not served here): the model validator contract that a
// validating view model hands its subject to and asks for property errors.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Stylet
{
    public interface IModelValidator
    {
        void Initialize(object subject);
        Task<IEnumerable<string>> ValidatePropertyAsync(string propertyName);
        Task<Dictionary<string, IEnumerable<string>>> ValidateAllPropertiesAsync();
    }

    public interface IModelValidator<in T> : IModelValidator
    {
    }
}
