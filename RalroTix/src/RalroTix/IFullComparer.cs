using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // Equality, hashing and ordering in one object, so one instance can
    // serve both dictionaries and sorting.
    //================================================================
    public interface IFullComparer<T> : IEqualityComparer<T>, IComparer<T>
    {
    }
}
