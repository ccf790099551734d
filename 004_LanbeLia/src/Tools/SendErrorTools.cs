/*
 * Gathers an error report and uploads it by FTP into a UserErrors folder under the application's
 * remote path. The public overloads feed into one another. A DataSet is turned into XML that
 * carries its schema. A missing runSynchronously flag becomes false. The seven-argument overload
 * then either calls SendToBRALANORWork directly, or packs the arguments for a background worker
 * that unpacks them in worker_SendToBRALANOR. SendToBRALANORWork writes a text report, then
 * uploads it, the screenshot, the XML and the binary blob as separate files that share one
 * timestamp prefix. Failures are caught at each stage and dropped, so no overload throws to its
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.ActiveDirectory;

namespace LanbeLia.Tools
{
  public static class SendErrorTools
  {
    /// <summary>
    /// Forwards with a null image, so no screenshot is uploaded on this path.
    /// </summary>
    public static void SendToBRALANOR(ErrorCode error, Exception ex, String message, Boolean takeScreenshot, DataSet dataSet, Byte[] binaryBlob)
    {
      Image image = null;
      SendToBRALANOR(error, ex, message, image, dataSet, binaryBlob);
    }

    /// <summary>
    /// Turns the DataSet, with its schema, into XML before forwarding; a null DataSet or a failed
    /// serialization leaves the XML empty, and the XML upload is then skipped.
    /// </summary>
    public static void SendToBRALANOR(ErrorCode error, Exception ex, String message, Image screenshot, DataSet dataSet, Byte[] binaryBlob)
    {
      String xml = string.Empty;
      if (dataSet != null)
      {
        StringBuilder sb = new StringBuilder();
        try
        {
          using (XmlWriter xw = XmlWriter.Create(sb))
          {
            dataSet.WriteXml(xw, XmlWriteMode.WriteSchema);
            // An XmlWriter over a StringBuilder declares utf-16 in its XML declaration; the text
            // is later saved with File.WriteAllText, which writes UTF-8 by default, so the
            // declaration is rewritten to match.
            xml = sb.ToString().Replace("utf-16", "utf-8");
          }
        }
        catch (Exception) { }
      }

      SendToBRALANOR(error, ex, message, screenshot, xml, binaryBlob);
    }


    public static void SendToBRALANOR(ErrorCode error, Exception ex, String message, Image screenshot, String xml, Byte[] binaryBlob)
    {
      SendToBRALANOR(error, ex, message, screenshot, xml, binaryBlob, false);
    }

    /// <summary>
    /// With runSynchronously false the caller returns at once while the upload runs on the worker;
    /// with true the call blocks until every upload attempt has finished.
    /// </summary>
    public static void SendToBRALANOR(ErrorCode error, Exception ex, String message, Image screenshot, String xml, Byte[] binaryBlob, Boolean runSynchronously)
    {
      try
      {
        if (runSynchronously)
        {
          SendToBRALANORWork(error, ex, message, screenshot, xml, binaryBlob);
        }
        else
        {
          BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(null);
          // The order here must match the unpacking order in worker_SendToBRALANOR: error, ex,
          // message, screenshot, xml, blob.
          object[] args = { error, ex, message, screenshot, xml, binaryBlob };
          // RunWorkerAsync hands args to the handler as e.Argument, and the handler runs on the
          // worker's thread.
          worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_SendToBRALANOR);
          worker.RunWorkerAsync(args);
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Casts each element back by position; a mismatch with the packing order throws
    /// InvalidCastException, which the catch below discards, so that report is lost without notice.
    /// </summary>
    private static void worker_SendToBRALANOR(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      try
      {
        int index = 0;
        Object[] args = ((object[])e.Argument);
        ErrorCode error = (ErrorCode)args[index++];
        Exception ex = (Exception)args[index++];
        String message = (String)args[index++];
        Image image = (Image)args[index++];
        String xml = (String)args[index++];
        Byte[] binaryBlob = (Byte[])args[index++];
        SendToBRALANORWork(error, ex, message, image, xml, binaryBlob);
      }
      catch (Exception) { }
    }

    /// <summary>
    /// After the gate checks and the FTP setup, uploads run in a fixed order: text report,
    /// screenshot, XML, blob. Each has its own try, so one failure does not stop the later ones.
    /// </summary>
    private static void SendToBRALANORWork(ErrorCode error, Exception ex, String message, Image screenshot, String xml, Byte[] binaryBlob)
    {
      // Without a license, or with an empty LicensedTo, no report is sent.
      if ((ApplicationGlobal.License == null) || String.IsNullOrEmpty(ApplicationGlobal.License.LicensedTo))
        return;

      // Reports are suppressed while a debugger is attached, so debugging sessions upload nothing.
      if (Debugger.IsAttached)
        return;

      // A licensee whose name contains this text is excluded from reporting; both sides are
      // lowered, so the match ignores case.
      if (ApplicationGlobal.License.LicensedTo.ToLower().Contains("Example Township".ToLower()))
        return;

      // All four remote names share this prefix of month, day, year and a 12-hour time with an
      // AM/PM marker, so one report's files group together; two reports in the same second get
      // identical names.
      String dateString = DateTime.Now.ToString("MM-dd-yyyy_hh_mm_ss_tt");
      String imageFileName, fileName, xmlFileName, binaryFileName;

      imageFileName = dateString + "_Image.png";
      fileName = dateString + "_Error.txt";
      xmlFileName = dateString + "_Data.xml";
      binaryFileName = dateString + "_Misc.binary";

      IxroZa client = null;
      String remotePath = ApplicationGlobal.ApplicationConstants.RemoteFTPPath + "/UserErrors";
      try
      {

        // Logs in on port 21 with a name and password that FtpTools derives from the current
        // license; the transfer options come from the administration settings.
        client = new IxroZa("ftp://ftp.vendor.example",
          FtpTools.DefaultN(ApplicationGlobal.License), FtpTools.DefaultP(ApplicationGlobal.License), 21, false);
        client.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
        client.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
        client.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;
        
        //Ensure everything is built up correctly
        client.RemotePath = remotePath;
        
        // Missing directories are created one after another; any exception while connecting or
        // creating them ends the method before anything is written or uploaded.
        if (!client.DirectoryExists("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot))
          client.CreateDirectory("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot);

        if (!client.DirectoryExists(ApplicationGlobal.ApplicationConstants.RemoteFTPPath))
          client.CreateDirectory(ApplicationGlobal.ApplicationConstants.RemoteFTPPath);

        if (!client.DirectoryExists(remotePath))
          client.CreateDirectory(remotePath);
      }
      catch (System.Exception)
      {
        // we couldn't talk to the ftp site.... 
        return;
      }

      if (client == null)
        // we couldn't talk to the ftp site.... 
        return;      

      String tempFile = Path.GetTempFileName();
      try
      {
        tempFile = Path.GetTempFileName();
        // The report gets a .txt extension; later steps reuse tempFile for the other temporary
        // files.
        tempFile = Path.ChangeExtension(tempFile, ".txt");
        using (TextWriter tw = File.CreateText(tempFile))
        {
          try
          {
            // Each section heading is followed by CRLF, a line of 25 dashes and another CRLF.
            String sep = "\r\n" + "".PadLeft(25, '-') + "\r\n";
            
            if (!String.IsNullOrEmpty(message))
            {
              tw.WriteLine("Message:" + sep + message);
              tw.WriteLine(String.Empty);
            }
            
            // The error-code section appears only when the ErrorCode is present and its combined
            // string is non-empty.
            if (error != null)
            {
              String errorString = error.GetCombinedErrorString();
              if (!String.IsNullOrEmpty(errorString))
              {
                tw.WriteLine("Error Code:" + sep + errorString);
                tw.WriteLine(String.Empty);
              }
            }

            tw.WriteLine(ApplicationGlobal.ApplicationConstants.ApplicationName);
            tw.WriteLine("App Version: " + MiscTools.GetApplicationVersionDateString() + "    (" + Assembly.GetEntryAssembly().GetName().Version.ToString() + ")");
            if (ApplicationGlobal.User != null)
            {
              tw.WriteLine("User Name: " + ApplicationGlobal.User.Username);
              tw.WriteLine("User Email: " + ApplicationGlobal.User.Email);
              tw.WriteLine("User Full Name: " + ApplicationGlobal.User.FullName);
            }
            else
              tw.WriteLine("User is NULL.");

            // The Active Directory lookup has its own try, so a failure there drops only these
            // lines and the rest of the report is still written.
            try
            {
              UserInfo user = UserInfo.GetCurrentUser();
              if (user.HasActiveDirectoryEntry)
              {
                tw.WriteLine("AD User: " + user.Name);
                tw.WriteLine("AD Email: " + user.Mail);
              }
              else
                tw.WriteLine("No active directory user entry.");
            }
            catch (Exception) { }            

            if (ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
              if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo != null)
              {
                tw.WriteLine("Database Server: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName);
                tw.WriteLine("Database: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName);
              }
              else
                tw.WriteLine("ApplicationGlobal.ApplicationDatabaseSettings.DbInfo is NULL.");
            }
            else
              tw.WriteLine("ApplicationGlobal.ApplicationDatabaseSettings is NULL.");

            tw.WriteLine("Current Date: " + DateTime.Now.ToString("MM/dd/yyyy"));
            
            // Location lines: county first, then either the free-text other name or the unit with
            // its type, then the state.
            if (ApplicationGlobal.License != null)
            {
              tw.WriteLine(ApplicationGlobal.License.County.GetString() + " County");
              if (ApplicationGlobal.License.UnitType == UnitType.Other)
                tw.WriteLine(ApplicationGlobal.License.OtherName.GetString());
              else
                tw.WriteLine(ApplicationGlobal.License.Unit.GetString() + " " + ApplicationGlobal.License.UnitType.GetString());
              tw.WriteLine("State of " + ApplicationGlobal.License.State);
            }
            else
              tw.WriteLine("ApplicationGlobal.License is NULL.");            
            tw.WriteLine(String.Empty);
            // Writes the exception and then each nested InnerException, outermost first; ex is
            // reassigned while walking the chain.
            if (ex != null)
            {
              tw.WriteLine(ex.Message);
              tw.WriteLine(ex.StackTrace);
              while (ex.InnerException != null)
              {
                ex = ex.InnerException;
                tw.WriteLine("InnerException Message: " + ex.Message);
                tw.WriteLine("InnerException Stack: " + ex.StackTrace);
              }
            }
            else
              tw.Write("exception is NULL.");
          }
          catch (Exception) { }
          finally
          {
            tw.Close();
          }
        }

      }
      catch (Exception) { }

      // The temporary file is deleted only after a successful upload; if UploadFile throws, the
      // delete is skipped.
      try
      {        
        client.UploadFile(tempFile, fileName);
        DeleteTempFile(tempFile);        
      }
      catch (Exception) { }    

      if (screenshot != null)
      {
        try
        {      
          // The screenshot is saved as PNG to the same temporary path the text report used, then
          // uploaded under the shared prefix.
          screenshot.Save(tempFile, ImageFormat.Png);
          String screenShotFilename = Path.ChangeExtension(imageFileName, "png");
          client.UploadFile(tempFile, screenShotFilename);
          DeleteTempFile(tempFile);          
        }
        catch (Exception) { }
        finally
        {
          // The method takes over the image and disposes it here whether or not the upload
          // succeeded; the early returns above leave it undisposed.
          screenshot.Dispose();
          screenshot = null;
        }
        
      }

      if (!String.IsNullOrEmpty(xml))
      {
        try
        {
          // Each attachment gets a fresh temporary path with its own extension before it is
          // written and uploaded.
          tempFile = Path.GetTempFileName();
          tempFile = Path.ChangeExtension(tempFile, ".xml");
          File.WriteAllText(tempFile, xml);
          client.UploadFile(tempFile, xmlFileName);
          DeleteTempFile(tempFile);          
        }
        catch (Exception) { }
      }

      // A null or zero-length blob is not uploaded.
      if ((binaryBlob != null) && (binaryBlob.Length > 0))
      {
        try
        {
          tempFile = Path.GetTempFileName();
          tempFile = Path.ChangeExtension(tempFile, ".binary");
          File.WriteAllBytes(tempFile, binaryBlob);
          client.UploadFile(tempFile, binaryFileName);
          DeleteTempFile(tempFile);          
        }
        catch (Exception) { }
      }

    }

    /// <summary>
    /// If the first delete throws, for example while the file is still held open, it waits 500 ms
    /// and tries once more; a second failure is ignored and the file stays behind.
    /// </summary>
    private static void DeleteTempFile(String tempFileName)
    {
      try
      {
        if (!String.IsNullOrEmpty(tempFileName))
          File.Delete(tempFileName);
      }
      catch
      {
        try
        {
          Thread.Sleep(500);
          if (!String.IsNullOrEmpty(tempFileName))
            File.Delete(tempFileName);
        }
        catch (Exception) { }
      }
    }

  }
}
