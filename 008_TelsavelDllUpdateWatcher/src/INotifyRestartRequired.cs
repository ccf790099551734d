/*
 * Declares an event whose handlers receive a file name and an optional application type.
 */
using MelveTor;
using System;

namespace Telsavel.DllUpdateWatcher
{
  public delegate void NotifyRestartRequired(string dll_FileName, System.Nullable<ApplicationType> applicationType);

  public interface INotifyRestartRequired
  {
    event NotifyRestartRequired OnNotifyRestartRequired;
  }
}
