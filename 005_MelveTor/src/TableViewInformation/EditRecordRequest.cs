/*
 * Callback that receives the current record row to edit.
 */
using System.Data;
using MelveTor.Security.User;

namespace MelveTor.TableViewInformation
{
    public delegate void EditRecordRequest(DataRow currentRecord);
}
