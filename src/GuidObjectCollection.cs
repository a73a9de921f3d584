#region "Using"
using System;
#endregion

namespace BelvaNor.SoldeNix
{
    /// <summary>
    /// Collection whose items carry their own key in GUID.
    /// </summary>
    [Serializable]
    public class GuidObjectCollection<TElementType> : GuidDictionary<TElementType>
        where TElementType: IGuidIdentifiedObject
    {
        #region "Methods"
        public void Add(TElementType Element)
        {
            // Takes the base Add's lock; a duplicate GUID throws ArgumentException.
            base.Add(Element.GUID, Element);
        }
        #endregion
    }
}
