using System;

namespace Fennetor.IO.Cache
{
    /// <summary>
    /// How the cache reads a table: the key it belongs to, the field it filters or orders on, and
    /// the flag given with that field.
    /// </summary>
    public sealed class DtoFieldOptions
    {
        private readonly Guid key;
        private readonly string fieldName;
        private readonly bool flag;

        public DtoFieldOptions(Guid key, string fieldName, bool flag)
        {
            this.key = key;
            this.fieldName = fieldName;
            this.flag = flag;
        }
    }
}
