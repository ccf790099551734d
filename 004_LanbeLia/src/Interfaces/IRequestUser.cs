/*
 * An event whose handlers return a User and receive HandledEventArgs, whose Handled flag they can
 * set.
 */
using MelveTor.Security.User;
using System.ComponentModel;

namespace LanbeLia.Interfaces
{
    public delegate User UserRequestEventHandler(object sender, HandledEventArgs e);

    public interface IRequestUser
    {
        event UserRequestEventHandler UserRequested;
    }
}
