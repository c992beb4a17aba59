/*
 * Serializable operation kind: Duplicate, 0 and the default, or Logical, 1.
 */
using System;

namespace Fennetor.Core
{
    [Serializable]
    public enum TableauOperationType
    {
        Duplicate,
        Logical
    }
}
