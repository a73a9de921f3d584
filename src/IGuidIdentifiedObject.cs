/*
 * Exposes a read-only GUID, which GuidObjectCollection.Add uses as the key.
 */
using System;

namespace BelvaNor.SoldeNix
{
    public interface IGuidIdentifiedObject
    {
        Guid GUID { get; }
    }
}
