// Stand-in for the Stylet package (not served here): StyletIoC's [Inject] attribute, marking a
// constructor to use, or a constructor parameter, property or field to fill, optionally by key.
using System;

namespace StyletIoC
{
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class InjectAttribute : Attribute
    {
        public InjectAttribute()
        {
        }

        public InjectAttribute(string key)
        {
            Key = key;
        }

        /// <summary>Key of the registration to inject; null takes the unkeyed one.</summary>
        public string Key { get; set; }
    }
}
