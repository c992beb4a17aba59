/*
 * Holds a Type given at construction and returns it unchanged from GetTargetType.
 */
using System;

internal class TypeHolder
{
    private readonly Type targetType;

    [System.Runtime.CompilerServices.SpecialName]
    public Type GetTargetType()
    {
        return targetType;
    }

    public TypeHolder(Type type)
    {
        targetType = type;
    }
}
