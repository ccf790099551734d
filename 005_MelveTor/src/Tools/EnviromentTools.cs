/*
 * Detects whether the process runs as a desktop or web app and checks workstation hardware.
 * GetWorkstationSpecs reads the WMI classes Win32_Processor, Win32_ComputerSystem and
 * Win32_OperatingSystem into a WorkstationHardwareSpecs value. MachineFailsSpecs compares that
 * value with the minimum constants and stamps today's date in the user settings, so a failure is
 * reported at most once a day. GetColorForHardwareResult turns a result into a display color
 * matching the help text.
 */
using System;
using System.ComponentModel;
using System.Management;
using System.Drawing;
using MelveTor.ProgramLinking;
using MelveTor.Settings;

namespace MelveTor.Tools
{
   public static class EnviromentTools
   {
      public enum AppType
      {
         Windows = 0,
         Web = 1,
      } 
      /// <summary>
      /// The bar-color members share the PASS and WARNING descriptions, so they show the same text
      /// but map to different colors: LawnGreen instead of Blue, Yellow instead of Orange.
      /// </summary>
      public enum HardwareSpecColorEnum
      {
         [Description("PASS")]
         PASS = 0,
         [Description("FAIL")]
         FAIL = 1,
         [Description("WARNING")]
         WARNING = 2,
         [Description("WARNING")]
         WARNINGBARCOLOR = 3,
         [Description("PASS")]
         PASSBARCOLOR = 4

      }  
      
      /// <summary>
      /// Filled by GetWorkstationSpecs: memory in MB, clocks in MHz, and TotalClockMHz is the sum
      /// over processors of cores times maximum clock.
      /// </summary>
      public struct WorkstationHardwareSpecs
      {
         public uint NumberOfProcessors;
         public uint TotalCores;
         public uint SingleClockMHz;
         public uint TotalClockMHz;
         public ulong TotalSystemMemMB;
         public string OsName;
         public bool PartOfDomain;
         public string DomainName;
         public Version OsVersion;
         public ushort ServicePack;
      }

      public const string MINIMUM_CLOCK_STRING = "2.8 GHz Intel 2 Core i3";
      public const string RECOMMENDED_CLOCK_STRING = "3.2 GHz Intel 4 Core i5 (or faster)";

      public const string HARDWARE_SPECS_HELP_STRING =
         @"
         <font color=""blue"" style=""font-weight: bold"">PASS:</font><br />
         <font color=""black"">Indicates that the recommended specifications for this hardware requirement have been met or exceeded.  No upgrade to this hardware category is currently necessary for Fabrikam .Net Applications.</font><br /><br />
         <font color=""Orange"" style=""font-weight: bold"">WARNING:</font><br />
         <font color=""black"">Indicates that the minimum hardware requirement has been met, but this category is still below the recommended specifications, therefore you may experience some slight performance decreases.  While it is not necessary to upgrade this hardware, it may be desireable to do so.</font><br /><br />
         <font color=""orangered"" style=""font-weight: bold"">FAIL:</font><br />
         <font color=""black"">Indicates that the minimum hardware requirements have not been met.  Hardware that does not meet the requirements should be upgraded to prevent performance decreases up to and including an inability to effectively run Fabrikam .Net Applications</font><br /><br />";

      /// <summary>
      /// Compared with TotalClockMHz, not the per-core speed: 2 cores at 2800 MHz give 5600 and
      /// pass the minimum.
      /// </summary>
      public const uint MINIMUM_TOTAL_CLOCK_SPEED = 5500;
      public const uint RECOMMENDED_TOTAL_CLOCK_SPEED = 12700;

      /// <summary>
      /// In MB; MachineFailsSpecs subtracts MEMORY_FUDGE_FACTOR, so the real floor is 3900, and
      /// 3950 MB passes.
      /// </summary>
      public const ulong MINIMUM_TOTAL_MEMORY = 4000;

      /// <summary>
      /// Some machines show they have 3500 and if we required above 3500 for MIN_TOTAL_MEMORY the employee would see that they have enough but fail anyway.
      /// </summary>
      public const ulong MEMORY_FUDGE_FACTOR = 100;
      public const ulong RECOMMENDED_TOTAL_MEMORY = 8000;

      public const string HARDWARE_SPECS_WEBPAGE = @"http://www.vendor.example/Technology/Hardware-Requirements";



      /// <summary>
      /// Reports Windows when the Windows Forms Form type loads and Web otherwise.
      /// </summary>
      public static AppType GetAppType()
      {
         Type formType = ExternalApplicationObjects.LoadType("System.Windows.Forms.Form", "System.Windows.Forms");
         if (formType != null)
         {
            return AppType.Windows;
         }

         return AppType.Web;
      }



      public static WorkstationHardwareSpecs GetWorkstationSpecs()
      {
         WorkstationHardwareSpecs wkSpecs = new WorkstationHardwareSpecs();


         ManagementClass oMgmtClass = new ManagementClass("Win32_Processor");
         ManagementObjectCollection oCol = oMgmtClass.GetInstances();
         foreach (ManagementObject oManagementObject in oCol)
         {
            // Defaults to one core when the NumberOfCores property cannot be read or converted.
            uint numCores = 1, singleClock = 0;

            try
            {
               numCores = DataTools.ToType<uint>(oManagementObject.GetPropertyValue("NumberOfCores"));
            }
            catch
            {
               numCores = 1;
            }

            singleClock = DataTools.ToType<uint>(oManagementObject.GetPropertyValue("MaxClockSpeed"));
            // Overwritten by each processor, so it holds the last processor's maximum clock.
            wkSpecs.SingleClockMHz = singleClock;

            wkSpecs.TotalCores += numCores;

            wkSpecs.TotalClockMHz += numCores * singleClock;
         }

         oMgmtClass = new ManagementClass("Win32_ComputerSystem");
         oCol = oMgmtClass.GetInstances();
         foreach (ManagementObject oManagementObject in oCol)
         {
            wkSpecs.NumberOfProcessors = DataTools.ToType<uint>(oManagementObject.GetPropertyValue("NumberOfProcessors"));
            // Bytes to MB by integer division, which truncates: 8,589,934,592 bytes gives 8192.
            wkSpecs.TotalSystemMemMB += (DataTools.ToType<ulong>(oManagementObject.GetPropertyValue("TotalPhysicalMemory")) / 1048576);
            wkSpecs.PartOfDomain = DataTools.ToType<bool>(oManagementObject.GetPropertyValue("PartOfDomain"));
            wkSpecs.DomainName = DataTools.ToType<string>(oManagementObject.GetPropertyValue("Domain"));
         }


         oMgmtClass = new ManagementClass("Win32_OperatingSystem");
         oCol = oMgmtClass.GetInstances();
         foreach (ManagementObject oManagementObject in oCol)
         {
            string osVer = DataTools.ToType<string>(oManagementObject.GetPropertyValue("Version"));
            wkSpecs.OsVersion = new Version(osVer);
            wkSpecs.ServicePack = DataTools.ToType<ushort>(oManagementObject.GetPropertyValue("ServicePackMajorVersion"));
            wkSpecs.OsName = DataTools.ToType<string>(oManagementObject.GetPropertyValue("Caption"));
         }

         return wkSpecs;
      }

      public static bool MachineFailsSpecs(WorkstationHardwareSpecs specs, WindowsUserSettings windowsUserSettings)
      {
         bool machineFails = false;
         
         // Checks only the minimum clock and memory; the recommended constants play no part here.
         if (specs.TotalClockMHz < MINIMUM_TOTAL_CLOCK_SPEED || specs.TotalSystemMemMB < (MINIMUM_TOTAL_MEMORY - EnviromentTools.MEMORY_FUDGE_FACTOR))
         {
            if (!windowsUserSettings.LastHardwareWarningDate.Equals(DateTime.Today))
            {
               machineFails = true;
            }
         }

         // Stamped on every call, passing or failing, so every later call the same day returns
         // false.
         windowsUserSettings.LastHardwareWarningDate = DateTime.Today;

         return machineFails;
      }



      public static Color GetColorForHardwareResult(HardwareSpecColorEnum desiredColor)
      {
         switch (desiredColor)
         {
            case HardwareSpecColorEnum.PASS:
               return Color.Blue;
            case HardwareSpecColorEnum.FAIL:
               return Color.OrangeRed;
            case HardwareSpecColorEnum.WARNINGBARCOLOR:
               return Color.Yellow;
            case HardwareSpecColorEnum.WARNING:
               return Color.Orange;
            case HardwareSpecColorEnum.PASSBARCOLOR:
               return Color.LawnGreen;
            default:
               return Color.Black;
         }
      }
   }
}
