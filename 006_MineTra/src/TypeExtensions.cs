using System;
using System.Collections.Generic;

public static class TypeExtensions
{
    /// <summary>
    /// This method enumerates the entire BaseType chain.
    /// Most derived type first, least derived type (Object) last.
    /// </summary>
    public static IEnumerable<Type> BaseTypesAndSelf(this Type type)
    {
        while (type != null)
        {
            yield return type;
            type = type.BaseType;
        }
    }
}
