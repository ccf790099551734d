using System;
using Microsoft.Win32;

namespace MelveTor.Tools
{
    public class MicrosoftApplicationCheck
    {
        public static bool IsApplicationInstalled(MicrosoftApplication application)
        {
			// A version of -1 means any installed version counts.
			return IsApplicationInstalled(application, -1, VersionCheckingMethod.ExactVersion );
		}

		public static bool IsApplicationInstalled(MicrosoftApplication application, int checkVersionNum, VersionCheckingMethod checkingMethod )
		{
			//get the current version for the application
			int currentVersionNum = GetApplicationVersion(application);
			// The ProgID lookup is tried first. The App Paths fallback is used only when it finds
			// nothing.
			if	( currentVersionNum < 0 )
			{
				currentVersionNum = TryGetAlternateApplicationVersion(application);
			}
			//if the current version was not found, return false because an exception will take place
			if ( currentVersionNum < 0 )
			{
				return false;
			}

			//the application was found, let see if any version will work or a specific version/versionsare needed
			bool checkResult = false;

			// A negative checkVersionNum means no version test. Being installed is enough.
			if	( checkVersionNum < 0 )
			{
				//no version is checked, as long as the application exists it's ok
				checkResult = (currentVersionNum >= 0);
			}
			else
			{
                //check if the current version equals the machine version
                if (currentVersionNum == checkVersionNum)
                {
                    //now check the check operation.
                    checkResult = checkingMethod == VersionCheckingMethod.ExactVersion || 
                                  checkingMethod == VersionCheckingMethod.GreaterThanOrEqual || 
                                  checkingMethod == VersionCheckingMethod.LessThanorEqual;
                }
                else if (currentVersionNum < checkVersionNum)
                {
                    //check if the machine version is less than the needed version
                    checkResult = checkingMethod == VersionCheckingMethod.LessThan || 
                                  checkingMethod == VersionCheckingMethod.LessThanorEqual;
                }
                else
                {
                    //check if the machine version is greater than the needed version
                    checkResult = checkingMethod == VersionCheckingMethod.GreaterThan || 
                                  checkingMethod == VersionCheckingMethod.GreaterThanOrEqual;
                }
			}

			return checkResult;
		}

        /// <summary>
        /// Returns -1 when the key is missing, and 0 when the key exists but no known folder name
        /// is found. Only Excel has a fallback path.
        /// </summary>
        private  static int TryGetAlternateApplicationVersion(MicrosoftApplication application)
        {
            string subKeyString = string.Empty;
            //alternative registry path for the application
            switch (application)
            {
                case MicrosoftApplication.MSWord:
                    return -1;
          
                case MicrosoftApplication.MSAccess:
                    return -1;
                  
                case MicrosoftApplication.MSExcel:
                    subKeyString = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\App Paths\excel.exe";
                    break;
                default:
                    return -1;
            }
            var localmachine = Registry.LocalMachine;
            RegistryKey excel_shortcut;
            try
            {
                excel_shortcut = localmachine.OpenSubKey(subKeyString);
            }
            finally
            {
                // Closing the LocalMachine root does not affect the subkey already opened from it.
                localmachine.Close();
            }
            int versionNum = -1;
            if (excel_shortcut != null)
            {
                versionNum = 0;
                RegistryKey excel_officeversion;
                //Looks like file path depends on OS bit version installed, 
                //but not confirmed what 16 bit OS does, but we don't support them, so we're hoping they stay that way.
                string subkey = @"";
                try
                {
                    excel_officeversion = excel_shortcut.OpenSubKey(subkey);
                }
                finally
                {
                    excel_shortcut.Close();
                }
                if (excel_officeversion != null)
                {
                    // Each value is checked in turn, and a later match overwrites an earlier one.
                    foreach (string name in excel_officeversion.GetValueNames())
                    {
                        var path = excel_officeversion.GetValue(name).ToString();
                        if (path.Contains("Office16"))
                        {
                            versionNum = 16;
                        }
                        else if (path.Contains("Office15"))
                        {
                            versionNum = 15;
                        }
                        else if (path.Contains("Office14"))
                        {
                            versionNum = 14;
                        }
                        else if (path.Contains("Office12"))
                        {
                            versionNum = 12;
                        }
                       
                    }
                    excel_officeversion.Close();
                }
            }
            return versionNum;
        }

		public static int GetApplicationVersion(MicrosoftApplication application)
		{
			string sProgId = "";
			switch ( application )
			{
				case MicrosoftApplication.MSWord:
					sProgId = "Word.Application";
					break;
				case MicrosoftApplication.MSAccess:
					sProgId = "Access.Application";
					break;
				case MicrosoftApplication.MSExcel:
					sProgId = "Excel.Application";
					break;
			}

			// Returns -1 when the ProgID key is missing, and 0 when it exists but no CurVer value
			// can be parsed.
			RegistryKey hkcrProgramInfoKey = Microsoft.Win32.Registry.ClassesRoot;
            RegistryKey hkcrSubKey;

			try
			{
				hkcrSubKey = hkcrProgramInfoKey.OpenSubKey(sProgId);
			}
			finally
			{
				hkcrProgramInfoKey.Close();
			}

			int versionNum = -1;

			if	( hkcrSubKey != null )
			{
				versionNum = 0;

				RegistryKey hkcrSubKey2;
				// CurVer holds a value such as "Excel.Application.16". The number after the ProgID
				// and its dot is the version.
				string subkey = @"CurVer";

				try
				{
					hkcrSubKey2 = hkcrSubKey.OpenSubKey(subkey);
				}
				finally
				{
					hkcrSubKey.Close();
				}

				if	( hkcrSubKey2 != null )
				{
					foreach( string name in hkcrSubKey2.GetValueNames() )
					{
						string version = hkcrSubKey2.GetValue(name).ToString();
						int i = version.IndexOf(sProgId);
						if	( i != -1 )
						{
							// The substring skips the ProgID plus one separator character, so
							// "Excel.Application.16" yields "16".
							version = version.Substring(sProgId.Length + 1, version.Length - (sProgId.Length + 1));

							versionNum = version.ToType<int>();
							break;
						}
					}

					hkcrSubKey2.Close();
				}
			}

			return versionNum;
		}
    }
}
