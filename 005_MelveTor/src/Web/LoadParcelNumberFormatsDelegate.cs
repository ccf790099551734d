/*
 * Callback type taking no arguments and returning parcel number formats as strings.
 */
using System.Collections.Generic;

namespace MelveTor.Web
{
    public delegate List<string> LoadParcelNumberFormatsDelegate();
}
