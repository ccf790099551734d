/*
 * Declares a callback that receives an AuditControlInformation to modify.
 */
using MelveTor.Viewer.Base;

namespace MelveTor.RecordManagement
{
    public delegate void ModifyControlInfoEvent(AuditControlInformation controlInfo);
}
