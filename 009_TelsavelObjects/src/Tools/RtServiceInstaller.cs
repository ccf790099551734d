/*
 * Installs or uninstalls a Windows service by running the current runtime's installutil.exe with a
 * service name, an optional application type and the service executable path. Install can first
 * extract the executable and further files from the entry assembly's resources into the service
 * directory, then runs installutil under the local system account and sets service restart actions
 * through sc. It combines every step's ErrorCode, so later steps still run after an earlier step
 * fails. After each installutil run that succeeds, in either direction, LaunchInstallUtil rewrites
 * telsavelConfig.xml with a version date in the service directory.
 */
using MelveTor;
using MelveTor.Tools;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

namespace Telsavel.Objects.Tools
{
    public class RtServiceInstaller
    {
        private string _serviceDirectory;
        private string _serviceName;
        private string _executableName;
        /// <summary>
        /// When set, its integer value is passed as /applicationtype and console logging is not
        /// requested.
        /// </summary>
        private ApplicationType? _appType;

        public RtServiceInstaller(string serviceDirectory, string serviceName, string executableName, ApplicationType? appType)
        {
            _serviceDirectory = serviceDirectory;
            _serviceName = serviceName;
            _executableName = executableName;
            _appType = appType;
        }

        /// <summary>
        /// Takes the first resource of the entry assembly whose name ends with fileName, ignoring
        /// case, and writes it into path, creating the directory and replacing any earlier file.
        /// </summary>
        public ErrorCode ExtractEmbeddedFile(string path, string fileName)
        {
            try
            {
                var assembly = Assembly.GetEntryAssembly();
                var resource = assembly.GetManifestResourceNames().FirstOrDefault(r => r.EndsWith(fileName, true, CultureInfo.InvariantCulture));
                if (resource.IsNullOrEmpty()) return new ErrorCode(false, "Unable to locate file '" + fileName + "' as embedded resource.");

                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                var outputFile = Path.Combine(path, fileName);

                // The old file is removed first because OpenWrite does not truncate, and the
                // helper also clears a read-only flag that would block writing.
                if (File.Exists(outputFile)) FileTools.DeleteFileAndRemoveReadOnly(outputFile);

                using (var outputStream = File.OpenWrite(outputFile))
                {
                    CopyStream(assembly.GetManifestResourceStream(resource), outputStream);
                }

                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode("Error extracting embedded file '" + fileName + "'.", ex);
            }
        }

        /// <summary>
        /// Copies in 8 KB chunks until Read returns 0; neither stream is disposed here.
        /// </summary>
        private void CopyStream(Stream input, Stream output)
        {
            var buffer = new Byte[8192];
            int bytes;

            while ((bytes = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytes);
            }
        }

        /// <summary>
        /// Removes every double quote so the name can be wrapped in quotes again inside the
        /// arguments; null is returned unchanged.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value == null ? value : value.Replace("\"", string.Empty);
        }

        private ErrorCode LaunchInstallUtil(string installUtilArgs, string actionDescription)
        {
            // The full executable path follows an empty /LogFile= option as its own argument in
            // both argument forms below.
            var service = Path.Combine(_serviceDirectory, _executableName);

            var startInfo = new ProcessStartInfo(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "installutil.exe"));
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardOutput = true;

            // Collects both stdout and stderr, in the order the handlers run, for the error
            // message.
            var sb = new StringBuilder();
            if (_appType != null)
            {
                startInfo.Arguments = string.Format("/applicationtype={0} /serviceName=\"{1}\" {2} /LogFile= \"{3}\"", _appType.ToType<int>(),
                    StripQuotes(_serviceName), installUtilArgs, service);
            }
            else
            {
                startInfo.Arguments = string.Format("/serviceName=\"{0}\" {1} /LogToConsole=true /LogFile= \"{2}\"",
                    StripQuotes(_serviceName), installUtilArgs, service);
            }
            
            var process = new Process
            {
                StartInfo = startInfo
            };

            process.OutputDataReceived += (sender, args) =>
            {
                sb.AppendLine(args.Data);
            };

            process.ErrorDataReceived += (sender, args) =>
            {
                sb.AppendLine(args.Data);
            };

            process.Start();
            // The asynchronous reads start before WaitForExit, so neither redirected pipe can fill
            // up and block the child process.
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            process.WaitForExit();

            // A nonzero exit is reported together with the captured output, and the XML file is
            // not written.
            if (process.ExitCode != 0)
            {
                return new ErrorCode(false, string.Format("Could not {0} the '{1}' service. {2}", actionDescription, _serviceName, sb.ToString()));
            }

            var serviceXmlUpdate = AddOrUpdateServiceXmlFile();
            if(serviceXmlUpdate.Failed) return serviceXmlUpdate;

            return new ErrorCode();
        }

        /// <summary>
        /// Runs sc failure with a reset period of 0 and one action that restarts the service after
        /// 60000 ms, which is 60 seconds; a nonzero exit or an exception becomes a failed
        /// ErrorCode.
        /// </summary>
        private ErrorCode SetServiceRecoveryOptions()
        {
            try
            {
                using (var proc = new Process())
                {
                    ProcessStartInfo procStartInfo = proc.StartInfo;
                    procStartInfo.FileName = "sc";
                    procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procStartInfo.Arguments = string.Format("failure \"{0}\" reset= 0 actions= restart/60000", StripQuotes(_serviceName));

                    proc.Start();
                    proc.WaitForExit();
                    var exitCode = proc.ExitCode;
                    proc.Close();
                    
                    if (exitCode != 0)
                    {
                        return RecoveryOptionsError();
                    }
                }
            }
            catch (Exception ex)
            {
                return RecoveryOptionsError(ex);
            }

            return new ErrorCode();
        }

        /// <summary>
        /// When an exception is given, its message is appended to the general text.
        /// </summary>
        private ErrorCode RecoveryOptionsError(Exception ex = null)
        {
            var msg = String.Format("An error occurred attempting to set the {0} service recovery options.",
                        _serviceName);
            if (ex != null)
            {
                msg += " " + ex.Message;
            }
            return new ErrorCode(false, msg);
        }

        /// <summary>
        /// The version date is the last write time of the path returned by
        /// ServiceTools.GetServiceDirectory(true), and it is written under two elements named after
        /// the service types; the file is overwritten on each call.
        /// </summary>
        private ErrorCode AddOrUpdateServiceXmlFile()
        {
            // Get the version date of the service from the assembly location
            var serviceFile = new FileInfo(ServiceTools.GetServiceDirectory(true));
            var versionDate = serviceFile.LastWriteTime;

            var doc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XComment("TELSAVEL Extra Information"),
                new XElement("Versioning",
                    new XElement(NORDEVEXServiceType.TelsavelService.ToString(),
                        new XElement("versionDate", versionDate)),
                    new XElement(NORDEVEXServiceType.DllWatcher.ToString(),
                        new XElement("versionDate", versionDate))));

            try
            {
                doc.Save(Path.Combine(_serviceDirectory, "telsavelConfig.xml"));
            }
            catch (Exception)
            {
                // Only a fixed message is returned; the exception's details are discarded.
                return new ErrorCode(false,
                    "Could not write version information, please ensure you have Write permissions in " +
                    _serviceDirectory + " or contact BS&A Software for assistance.");
            }
            return new ErrorCode();
        }

        /// <summary>
        /// extractResult starts as a success, so with extractFiles false only the installutil and
        /// sc results count; both of those steps still run after a failed extraction.
        /// </summary>
        public ErrorCode Install(bool extractFiles, params string[] filesToExtract)
        {
            var extractResult = new ErrorCode(true);

            if (extractFiles)
            {
                extractResult = ExtractEmbeddedFile(_serviceDirectory, _executableName);

                if (filesToExtract != null)
                {
                    foreach (var file in filesToExtract)
                    {
                        extractResult.CombineErrorCode(ExtractEmbeddedFile(_serviceDirectory, file));
                    }
                }
            }
            
            extractResult.CombineErrorCode(LaunchInstallUtil("/account=localsystem", "install"));
            extractResult.CombineErrorCode(SetServiceRecoveryOptions());
            return extractResult;
        }

        /// <summary>
        /// Runs installutil only; on success the version XML is still rewritten, and the recovery
        /// options are left as they are.
        /// </summary>
        public ErrorCode Uninstall()
        {
            return LaunchInstallUtil("/uninstall", "uninstall");
        }
    } 
}
