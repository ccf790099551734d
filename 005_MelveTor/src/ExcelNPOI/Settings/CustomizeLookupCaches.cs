/*
 * Delegate receiving a forward lookup dictionary from key to text and a reverse one from text to
 * key.
 */
using System.Collections.Generic;

namespace MelveTor.ExcelNPOI.Settings
{
    public delegate void CustomizeLookupCaches(SortedDictionary<object, string> lookupValues, SortedDictionary<string, object> reverseLookupValues);
}
