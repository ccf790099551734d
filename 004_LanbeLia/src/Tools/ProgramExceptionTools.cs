using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using MelveTor.Tools;
using LanbeLia.Controls;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using MelveTor;
using System.Data.Common;
using LanbeLia.Database;
using LanbeLia.Settings;
using System.Threading;
using System.Drawing;

namespace LanbeLia.Tools
{
    /// <summary>
    /// This class handles any program exceptions.
    /// </summary>
    public static class ProgramExceptionTools
    {
        /// <summary>
        /// Set by CaptureScreenShot before the error dialog opens and disposed and cleared by
        /// HandleException after it closes; null when capture is skipped or fails.
        /// </summary>
        public static Bitmap Screenshot;

        /// <summary>
        /// A Windows Form generated run-time exception has occurred.
        /// Custom Thread Exception handler that will display an error form to let the user know that something has
        /// gone wrong.
        /// </summary>
        /// <param name="sender">Object that sent the exception</param>
        /// <param name="e">Exception</param>
        public static void Application_ThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            // Any failure while reporting the error is swallowed so the finally block always gets
            // to shut the process down.
            try
            {
                HandleException(e.Exception, ControlManager.GetMainForm());
            }
            catch
            {
            }
            finally
            {
                // Application.Exit only takes effect while a message loop is running, so without
                // one the process is killed outright.
                if (Application.MessageLoop)
                {
                    try
                    {
                        //
                        // set the system is shutting down flag so we can close away from the main form
                        //
                        if (Form.ActiveForm is BRALANORForm)
                        {
                            BRALANORForm openBaseForm = Form.ActiveForm as BRALANORForm;
                            if (openBaseForm != null)
                            {
                                openBaseForm.SystemShuttingDown = true;
                            }
                        }

                        // The main form's parent is flagged too, since it need not be the active
                        // form when the exception arrives.
                        if(ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.ParentForm is BRALANORForm)
                        {
                            BRALANORForm openBaseForm = ApplicationGlobal.MainForm.ParentForm as BRALANORForm;
                            if (openBaseForm != null)
                            {
                                openBaseForm.SystemShuttingDown = true;
                            }
                        }

                        //
                        // normally exit
                        //
                        Application.Exit();
                    }
                    catch
                    {
                        //
                        // it is possible that the application may now in a state that it cannot exit normally
                        // and it is necessary to kill the process
                        //
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
                else
                {
                    //
                    // kill the process ourselves because we are not in a message loop
                    //
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Non-Windows Form runtime exception handler.  This will close the application no matter what.
        /// </summary>
        /// <param name="sender">Object that sent the exception</param>
        /// <param name="e">Exception Info</param>
        public static void CurrentDomain_UnhandledException(object sender,
            UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject is not always an Exception; the as-cast then passes null to
                // HandleException, and any failure that follows is swallowed here.
                HandleException(e.ExceptionObject as Exception, ControlManager.GetMainForm());
            }
            catch
            {
            }
            finally
            {
                // Same shutdown sequence as Application_ThreadException; keep the two in step when
                // changing either.
                if (Application.MessageLoop)
                {
                    try
                    {
                        //
                        // set the system is shutting down flag so we can close away from the main form
                        //
                        if (Form.ActiveForm is BRALANORForm)
                        {
                            BRALANORForm openBaseForm = Form.ActiveForm as BRALANORForm;
                            if (openBaseForm != null)
                            {
                                openBaseForm.SystemShuttingDown = true;
                            }
                        }

                        if(ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.ParentForm is BRALANORForm)
                        {
                            BRALANORForm openBaseForm = ApplicationGlobal.MainForm.ParentForm as BRALANORForm;
                            if (openBaseForm != null)
                            {
                                openBaseForm.SystemShuttingDown = true;
                            }
                        }

                        //
                        // normally exit
                        //
                        Application.Exit();
                    }
                    catch
                    {
                        //
                        // it is possible that the application may now in a state that it cannot exit normally
                        // and it is necessary to kill the process
                        //
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
                else
                {
                    //
                    // kill the process ourselves because we are not in a message loop
                    //
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Database errors get a details box, the database settings editor and a new copy of the
        /// process; every other error gets a screenshot, the error dialog and a settings save. The
        /// database path reads mainForm.Username, so mainForm must not be null there.
        /// </summary>
        public static void HandleException(Exception exception, MainForm mainForm)
        {
            if (exception is DbException)
            {
                //
                //Database Exception
                //
                DatabaseManager databaseManager = new DatabaseManager();

                //get stacktrace from base exception
                Exception baseException = exception;
                // The detail text chains the message and stack trace of the exception and then of
                // each inner exception, outermost first, with each inner block headed "Inner
                // Exception".
                string stackTrace = baseException.Message;
                stackTrace += "\n" + baseException.StackTrace + "\n";

                while (baseException.InnerException != null)
                {
                    stackTrace += "\nInner Exception";
                    baseException = baseException.InnerException;
                    stackTrace += "\n" + baseException.Message;
                    stackTrace += "\n" + baseException.StackTrace + "\n";
                }

                BMessageBoxWithDetails.Show("A database error has occurred.  You must now select a valid database in order to continue.",
                    "A Database Error Has Occured.", stackTrace, MessageBoxButtons.OK, MessageBoxIcon.Error);

                //
                //Show the Database Settings form and set the database errortype to Unknown
                //
                databaseManager.EditSettings(true, MelveTor.DatabaseErrorType.UnknownDatabaseError);

                // Starts the same executable again, passing the user name and a restart flag. When
                // this is called from the two handlers above, the current process is then exited
                // or killed by their finally blocks.
                Process.Start(Process.GetCurrentProcess().ProcessName, "/u=" + mainForm.Username +
                    " /RespawnedDueToError");
            }
            else
            {
                // The capture runs before the dialog opens, so the error dialog itself is not in
                // the image.
                if (ApplicationGlobal.ApplicationConstants.SkipScreenshotDuringProgramException.Equals(false))
                {
                    try
                    {
                        CaptureScreenShot();
                    }
                    catch (Exception)
                    {

                    }
                }

                using (var exceptionHandler = new ExceptionHandler(exception))
                {
                    exceptionHandler.ShowDialog();
                }

                // The bitmap is released only when capture was enabled; otherwise Screenshot stays
                // null.
                if (ApplicationGlobal.ApplicationConstants.SkipScreenshotDuringProgramException.Equals(false) && Screenshot != null)
                {
                    Screenshot.Dispose();
                    Screenshot = null;
                }

                //
                // regardless of what happens at this point, we need to try to save settings to the database !!
                //
                try
                {
                    // This runs after the dialog closes, and a failure only shows a message, so
                    // the caller's shutdown sequence still follows.
                    MelveTor.Settings.BaseSettingsManager.Save(ApplicationGlobal.UserDatabaseSettings);
                }
                catch(Exception saveSettingException)
                {
                    BMessageBoxWithDetails.ShowError("Error saving User database Settings to Database", saveSettingException);
                }
            }
        }

        private static void CaptureScreenShot()
        {
            // Each form is repainted and given 100 ms so the capture does not pick up half-drawn
            // windows.
            foreach (Form openForm in Application.OpenForms)
            {
                openForm.Refresh();
            }

            Thread.Sleep(100);

            try
            {
                using (Image screenShot = ScreenShot.CaptureScreen())
                {
                    // OpenForms is copied into a plain list for the cropping step. Any failure is
                    // swallowed and leaves Screenshot as it was.
                    List<Form> formList = new List<Form>();
                    foreach (Form openForm in Application.OpenForms)
                    {
                        formList.Add(openForm);
                    }

                    Screenshot = ScreenShot.GetWindowsFromScreenBitmap(screenShot, formList);
                }
            }
            catch (Exception)
            {
                
            }
        }
    }
}
