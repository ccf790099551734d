using System;
using System.Collections.Generic;
using MelveTor.Tools;
using LanbeLia.UserInterface;

using System.Windows.Forms;
using System.Drawing;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Helper class that returns tooltips for GLNumbers (displayed within this grid), and for GL Number
    /// columns displayed within a datagridviewrow (not the same thing - presently)
    /// </summary>
    public class GLNumberToolTip
    {
        /// <summary>Constructs a GL description toolTip for the given GL number.
        /// Uses data from the GL table (accountDescription field) to build this message.
        /// </summary>
        /// <param name="glNumber">String glnumber</param>
        /// <returns>String tooltip containing the description of the GL Number; otherwise empty string.</returns>
        public string GetGLDescriptionToolTip(string glNumber)
        {
            // projectCode stays empty when no GLFormat is configured, so no Project rows are
            // written.
            string projectCode = string.Empty;
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat != null)
            {
                projectCode = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseProject(glNumber);
            }

            string department = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat != null ? LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseDepartment(glNumber) : string.Empty;

            // Each lookup queries the database at most once per code per instance. Later calls
            // read the cache.
            string glDescription = GetGLNumberDescription(glNumber);
            string projectDescription = GetProjectDescription(projectCode);
            string departmentDescription = GetDepartmentDescription(department);

            string alignSnippet = "<td  align='right' width='75'><b>";
            string closeAlignSnippet = "</b></td>";

            // The result is HTML for BalloonTip. The GL Number and Department rows are always
            // written, even when department is empty. Description and project rows appear only
            // when non-empty.
            string toolTipText = "<table>";
            toolTipText += "<tr>" + alignSnippet + "GL Number:" + closeAlignSnippet + "<td>" + glNumber + "</td></tr>";
            if (!String.IsNullOrEmpty(glDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "GL Description:" + closeAlignSnippet + "<td>" + glDescription + "</td></tr>";
            }
            toolTipText += "<tr>" + alignSnippet + "Department:" + closeAlignSnippet + "<td>" + department + "</td></tr>";
            if (!String.IsNullOrEmpty(departmentDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "Dept Description:" + closeAlignSnippet + "<td>" + departmentDescription + "</td></tr>";
            }
            if (!String.IsNullOrEmpty(projectCode))
            {
                toolTipText += "<tr>" + alignSnippet + "Project:" + closeAlignSnippet + "<td>" + projectCode + "</td></tr>";
            }
            if (!String.IsNullOrEmpty(projectDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "Project Description:" + closeAlignSnippet + "<td>" + projectDescription + "</td></tr>";
            }
            toolTipText += "</table>";
            return toolTipText;
        }





        /// <summary>Shows the GL description (using <see cref="GetGLDescriptionToolTip(string)"/>).
        /// This tooltip is shown using LanbeLia.UserInterface.BalloonTip (andweb browser style tooltip).
        /// It shows right above the control specified, and auto hides when the user leaves the control's space.</summary>
        /// <param name="toolTipText">Text for the GLnumber (fully parsed into department, description, etc)</param>
        /// <param name="control">Control upon which to show it (at the top).</param>
        /// <remarks>The control that's passed in <b>cannot</b> be null unless, of course, the version of this 
        /// function with a cell rectangle is specified.</remarks>
        public void ShowGLDescriptionToolTip(string toolTipText, Control control)
        {
            ShowGLDescriptionToolTip(toolTipText, default(Rectangle?), control);
        }

        /// <summary>Shows the GL description (using <see cref="GetGLDescriptionToolTip(string)"/>).
        /// This tooltip is shown using LanbeLia.UserInterface.BalloonTip (andweb browser style tooltip).
        /// It shows right above the control specified, and auto hides when the user leaves the control's space.</summary>
        /// <param name="toolTipText">Text for the GLnumber (fully parsed into department, description, etc)</param>
        /// <param name="cellRect">Rectangle to show the tooltip over.</param>
        public void ShowGLDescriptionToolTip(string toolTipText, Rectangle cellRect)
        {
            ShowGLDescriptionToolTip(toolTipText, cellRect, null);
        }

        /// <summary>Control or cellRect needs to be passed in. Set the other variable to null. This overload is for 
        /// <see cref="ShowGLDescriptionToolTip(string, Control)"/> and 
        /// <see cref="ShowGLDescriptionToolTip(string, Rectangle)"/></summary>
        private void ShowGLDescriptionToolTip(string toolTipText, Rectangle? cellRect, Control control)
        {
            //This function helps both overloads display the popups 
            BalloonTip tip = BalloonTip.GetBallonTip();
            // The balloon is shared. If it already shows this exact text nothing happens;
            // otherwise the old tip is hidden and replaced.
            if (tip.IsShowing)
            {
                if (tip.Text != toolTipText)
                {
                    tip.Hide();
                }
                else
                {
                    return;
                }       
            }

            //set the BalloonTip's properties
            tip.BalloonShowDuration = 0;
            string titleText = string.Empty;
            // Wrapped in white font to contrast with the #5F9EA0 background set below.
            toolTipText = "<font color='white'>" + toolTipText + "</font>";
            BalloonTipParams @params = null;
            // control wins when both are given. If control is null and cellRect has no value,
            // @params stays null and the first property assignment throws NullReferenceException.
            if (control != null)
            {
                @params = new BalloonTipParams(control, titleText, toolTipText);
            }
            else if (cellRect.HasValue)
            {
                @params = new BalloonTipParams(cellRect.Value, titleText, toolTipText);
            }
            @params.Align = BalloonAlignment.BottomMiddle;
            @params.BalloonIcon = BalloonTipIcon.None;
            @params.BackgroundColor = "#5F9EA0";
            @params.BackgroundGradientColor = "#5F9EA0";
            @params.WrapLength = Int32.MaxValue - 1;
            tip.Format(@params);
            tip.Show();

        }

        /// <summary>Same thing as <see cref="GetGLDescriptionToolTip(string)"/> but additionally includes the grant
        /// description information pertaining to the grant code specified.
        /// </summary>
        /// <param name="glNumber">GL <c>string</c> for which to build the comprehensive tooltip.</param>
        /// <param name="grantCode">String grant that pertains to the grant that we fetch the description. Pass in <c>null</c> or
        /// an empty string to not perform the check and set the grant column to be empty.</param>
        /// <returns>String formed with HTML markup suitable for show with <see cref="LanbeLia.UserInterface.BalloonTip"/> control.
        /// Use <see cref="ShowGrantToolTip(string, Control)"/> to show with the overloaded method. (Type of description),
        /// followed by the actual description string.</returns>
        public string GetGrantToolTipText(string glNumber, string grantCode)
        {
            // Same row building as GetGLDescriptionToolTip, with the grant rows placed first.
            string projectCode = string.Empty;
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat != null)
            {
                projectCode = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseProject(glNumber);
            }

            string department = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat != null ? LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseDepartment(glNumber) : string.Empty;

            string glDescription = GetGLNumberDescription(glNumber);
            // An empty grantCode returns an empty description without a query.
            string grantDescription = GetGrantDescription(grantCode);
            string projectDescription = GetProjectDescription(projectCode);
            string departmentDescription = GetDepartmentDescription(department);

            string alignSnippet = "<td  align='right' width='75'><b>";
            string closeAlignSnippet = "</b></td>";

            string toolTipText = "<table>";
            // A null or empty grantCode leaves out the Grant Code row. The Grant Description row
            // depends separately on the lookup result.
            if (!string.IsNullOrEmpty(grantCode))
            {
                toolTipText += "<tr>" + alignSnippet + "Grant Code:" + closeAlignSnippet + "<td>" + grantCode + "</td></tr>";
            }

            if (!string.IsNullOrEmpty(grantDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "Grant Description:" + closeAlignSnippet + "<td>" + grantDescription + "</td></tr>";
            }

            toolTipText += "<tr>" + alignSnippet + "GL Number:" + closeAlignSnippet + "<td>" + glNumber + "</td></tr>";
            if (!String.IsNullOrEmpty(glDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "GL Description:" + closeAlignSnippet + "<td>" + glDescription + "</td></tr>";
            }
            toolTipText += "<tr>" + alignSnippet + "Department:" + closeAlignSnippet + "<td>" + department + "</td></tr>";
            if (!String.IsNullOrEmpty(departmentDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "Dept Description:" + closeAlignSnippet + "<td>" + departmentDescription + "</td></tr>";
            }
            if (!String.IsNullOrEmpty(projectCode))
            {
                toolTipText += "<tr>" + alignSnippet + "Project:" + closeAlignSnippet + "<td>" + projectCode + "</td></tr>";
            }
            if (!String.IsNullOrEmpty(projectDescription))
            {
                toolTipText += "<tr>" + alignSnippet + "Project Description:" + closeAlignSnippet + "<td>" + projectDescription + "</td></tr>";
            }
            toolTipText += "</table>";
            return toolTipText;
        }



        /// <summary>Shows a grant description (using <see cref="GetGrantToolTipText(string, string)"/>).
        /// This tooltip is shown using LanbeLia.UserInterface.BalloonTip (andweb browser style tip).
        /// It shows right above the control specified, and auto hides when the user leaves the control's space.</summary>
        /// <param name="toolTipText">Text for the GLnumber (fully parsed into department, description, etc)</param>
        /// <param name="control">Control upon which to show it (at the top).</param>
        /// <remarks>The control that's passed in <b>cannot</b> be null unless, of course, the version of this 
        /// function with a cell rectangle is specified.</remarks>
        public void ShowGrantToolTip(string toolTipText, Control control)
        {
            ShowGrantToolTip(toolTipText, default(Rectangle?), control);
        }

        /// <summary>Shows a grant description (using <see cref="GetGrantToolTipText(string, string)"/>).
        /// This tooltip is shown using LanbeLia.UserInterface.BalloonTip (andweb browser style tip).
        /// It shows right above the control specified, and auto hides when the user leaves the control's space.</summary>
        /// <param name="toolTipText">Text for the GLnumber (fully parsed into department, description, etc)</param>
        /// <param name="cellRect">Rectangle to show the tooltip at.</param>
        public void ShowGrantToolTip(string toolTipText, Rectangle cellRect)
        {
            ShowGrantToolTip(toolTipText, cellRect, null);
        }

        /// <summary>Helper function; control or cellRect must be passed in as null.</summary>
        /// <param name="toolTipText">Text for the GLnumber (fully parsed into department, description, etc)</param>
        /// <param name="cellRect">Rectangle to show the tooltip at.</param>
        /// <param name="control">Control upon which to show it (at the top).</param>
        private void ShowGrantToolTip(string toolTipText, Rectangle? cellRect, Control control)
        {
            //This function helps both overloads display the popups
            BalloonTip tip = BalloonTip.GetBallonTip();
            // Same show logic as ShowGLDescriptionToolTip: identical text already showing is left
            // alone.
            if (tip.IsShowing)
            {
                if (tip.Text != toolTipText)
                {
                    tip.Hide();
                }
                else
                {
                    return;
                }
            }

            //set the BalloonTip's properties
            tip.BalloonShowDuration = 0;
            string titleText = string.Empty;
            toolTipText = "<font color='white'>" + toolTipText + "</font>";
            BalloonTipParams @params = null;
            // Same precondition as the GL overload: control or cellRect must be supplied, or the
            // assignments below throw NullReferenceException.
            if (control != null)
            {
                @params = new BalloonTipParams(control, titleText, toolTipText);
            }
            else if (cellRect.HasValue)
            {
                @params = new BalloonTipParams(cellRect.Value, titleText, toolTipText);
            }
            @params.Align = BalloonAlignment.BottomMiddle;
            @params.BalloonIcon = BalloonTipIcon.None;
            @params.BackgroundColor = "#5F9EA0";
            @params.BackgroundGradientColor = "#5F9EA0";
            @params.WrapLength = Int32.MaxValue - 1;
            tip.Format(@params);
            tip.Show();
        }









        #region Private implementation
        /// <summary>
        /// Unlike the other lookups there is no empty check. An empty glNumber is queried and
        /// cached, and a null one throws ArgumentNullException from ContainsKey, outside the try.
        /// </summary>
        private string GetGLNumberDescription(string glNumber)
        {
            string retVal = string.Empty;
            if (!dictGLDescriptions.ContainsKey(glNumber))
            {
                try
                {
                    MelveTor.Data.DatabaseConnectionInformation connectionInfo = MelveTor.ProgramLinking.ExternalApplicationObjects
                            .GetGLConnectionInfo(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                    // Missing connection info returns empty without caching, so the next call
                    // tries again. A thrown exception is likewise not cached and is retried on
                    // every call.
                    if (connectionInfo == null)
                        return string.Empty;
                    var provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInfo.DBType);
                    // DelimitEqual comes from the provider for the connection's database type, so
                    // the condition is built for that backend.
                    var value = MelveTor.Tools.DataTools.GetDataField(connectionInfo, "GL_GeneralLedger", "accountDescription",
                                                provider.DelimitEqual("glNumber", glNumber)).ToType<String>();
                    // Whatever value comes back is cached, empty included, so a code with no
                    // description is not queried again.
                    dictGLDescriptions[glNumber] = value;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
                
            }
            retVal = dictGLDescriptions[glNumber];
            return retVal;
        }


        private string GetDepartmentDescription(string department)
        {
            // An empty department returns at once and is never queried or cached.
            if (StringTools.IsEmpty(department)) return string.Empty;

            if (!dictDepartmentDescriptions.ContainsKey(department))
            {
                try
                {
                    MelveTor.Data.DatabaseConnectionInformation connectionInfo = MelveTor.ProgramLinking.ExternalApplicationObjects.GetGLConnectionInfo(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                    if(connectionInfo == null)
                        return string.Empty;
                    var provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInfo.DBType);
                    var value = MelveTor.Tools.DataTools.GetDataField(connectionInfo, "GL_Departments", "description",
                                                provider.DelimitEqual("department", department)).ToType<String>();
                    dictDepartmentDescriptions[department] = value;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return dictDepartmentDescriptions[department];
        }


        private string GetGrantDescription(string grantCode)
        {
            if (StringTools.IsEmpty(grantCode)) return string.Empty;

            if (!dictGrantDescriptions.ContainsKey(grantCode))
            {
                try
                {
                    MelveTor.Data.DatabaseConnectionInformation connectionInfo = MelveTor.ProgramLinking.ExternalApplicationObjects.GetGLConnectionInfo(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                    if (connectionInfo == null)
                        return string.Empty;
                    var provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInfo.DBType);
                    var value = MelveTor.Tools.DataTools.GetDataField(connectionInfo, "GL_Grants", "description",
                                                provider.DelimitEqual("grantCode", grantCode)).ToType<String>();
                    dictGrantDescriptions[grantCode] = value;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return dictGrantDescriptions[grantCode];
        }


        /// <summary>Fetches the description for the project from the database.
        /// <para>If the object is null or is already cached, does not attempt to 
        /// fetch from the database.</para>
        /// </summary>
        /// <param name="project">String project code (any length)</param>
        private string GetProjectDescription(string project)
        {
            if (StringTools.IsEmpty(project)) return string.Empty;

            if (!dictProjetDescriptions.ContainsKey(project))
            {
                try
                {
                    MelveTor.Data.DatabaseConnectionInformation connectionInfo = MelveTor.ProgramLinking.ExternalApplicationObjects.GetGLConnectionInfo(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                    if (connectionInfo == null)
                        return string.Empty;
                    var provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInfo.DBType);
                    var value = MelveTor.Tools.DataTools.GetDataField(connectionInfo, "GL_Projects", "description",
                                                provider.DelimitEqual("project", project)).ToType<String>();
                    dictProjetDescriptions[project] = value;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return dictProjetDescriptions[project];
        }



        #region Caching dictionaries for speed
        /// <summary>
        /// Keys compare case-insensitively under the invariant culture, so "ab" and "AB" share one
        /// entry. The caches live as long as this instance and are never cleared, so descriptions
        /// changed in the database appear only in a new instance.
        /// </summary>
        Dictionary<string, string> dictGLDescriptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        Dictionary<string, string> dictDepartmentDescriptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase); 
        Dictionary<string, string> dictGrantDescriptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        Dictionary<string, string> dictProjetDescriptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        #endregion

        
        #endregion
    }
}
