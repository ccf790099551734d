/*
 * Supplies the colors the WinForms controls of the user interface use, as static fields and static
 * properties of BControlColors. Most properties resolve their color in the same three steps on
 * each read, with nothing cached. In design mode they return a fixed default. Otherwise they ask
 * ApplicationGlobal.User for the color stored under a User.ColorHashKeys key, let the main form's
 * Startup replace that answer when its alternate scheme is on, and fall back to the fixed default
 * when the result is null. A few properties are derived from others, and the ReadOnly...ForeColor
 * group all return ReadOnlyControlForeColor. LightenColor and DarkenColor scale a color's HSL
 * lightness by a percentage through RGB_to_HSL, SetBrightness and HSL_to_RGB.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using User = MelveTor.Security.User;
using LanbeLia.Settings;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Holds only static members. Apart from the static readonly fields, which are set once when
    /// the type is initialized, nothing here keeps state between reads.
    /// </summary>
    public class BControlColors
    {
        /// <summary>
        /// Fixed colors that never go through the user or alternate lookup, so no user setting
        /// changes them.
        /// </summary>
        public static readonly Color CheckBoxBackColor = Color.Transparent;
        public static readonly Color LinkLabelBackColor = Color.Transparent;
        public static readonly Color LinkLabelActiveLinkColor = Color.DodgerBlue;
        public static readonly Color RadioButtonBackColor = Color.Transparent;
        /// <summary>
        /// Computed once during type initialization from whatever DisabledBackColor returns at that
        /// moment, so later changes to the user's or the alternate colors do not reach it. Reading
        /// any member of the class first runs this initializer, and outside design mode that
        /// already reads ApplicationGlobal.User. 20/2 is integer division, so this darkens by 10
        /// percent. In design mode the gray 235 has lightness about 0.92, which drops to about 0.83
        /// and comes back as a gray of about 211.
        /// </summary>
        public static readonly Color UnFocusedSelectedGridRowColorReadOnly = BControlColors.DarkenColor(BControlColors.DisabledBackColor, 20/2);
        public static readonly int GridLightenAmount = 85;

        #region Properties

        /// <summary>
        /// Resolves the background for secured controls. The steps below are the pattern the
        /// looked-up color properties repeat, each with its own key and default, and the getter is
        /// re-evaluated on every read.
        /// </summary>
        public static Color SecuredControlBackColor
        {
            get
            {
                // In design mode the fixed default is returned before any ApplicationGlobal member
                // is read, so the designer never depends on the application's global state.
                if (ControlTools.DesignMode())
                {
                    return Color.IndianRed;
                }

                // The same key is used for the user lookup and for the alternate lookup, so both
                // sources address the same entry.
                var key = User.ColorHashKeys.SecuredField_BackColor;
                // When this returns null and no alternate color applies, the hard-coded default at
                // the end is used.
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                // MainForm and its Startup are both checked first. While either is still null, the
                // user's color is used as is.
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    // When the alternate scheme is on, its answer replaces the user's color
                    // outright, even when that answer is null. The user's color is then not kept
                    // as a second fallback, and the hard-coded default is returned instead.
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                // Example: a user color of Blue with the alternate scheme off gives Blue. With the
                // scheme on and the alternate lookup returning null, the result is IndianRed.
                return (newColor.HasValue) ? newColor.Value : Color.IndianRed;
            }
        }

        /// <summary>
        /// Same three steps under SecuredField_ForeColor, with White for both the design-time value
        /// and the fallback.
        /// </summary>
        public static Color SecuredControlForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.SecuredField_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.White;
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_MarkColor. Both defaults are RGB (202, 243, 255), which is
        /// opaque because the three-argument Color.FromArgb sets alpha to 255.
        /// </summary>
        public static Color MarkBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(202, 243, 255);
                }

                var key = User.ColorHashKeys.Grid_Row_MarkColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(202, 243, 255);
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_MarkedBlockColor. Its defaults equal those of BlockBackColor, so
        /// the two only differ once a user or alternate color is set for one of the keys.
        /// </summary>
        public static Color MarkedBlockBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Tomato;
                }

                var key = User.ColorHashKeys.Grid_Row_MarkedBlockColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Tomato;
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_MarkedBlockForeColor with Blue as its default, whereas
        /// BlockForeColor defaults to Black.
        /// </summary>
        public static Color MarkedBlockForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Blue;
                }

                var key = User.ColorHashKeys.Grid_Row_MarkedBlockForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Blue;
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_BlockColor with Tomato as both design-time value and fallback.
        /// </summary>
        public static Color BlockBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Tomato;
                }

                var key = User.ColorHashKeys.Grid_Row_BlockColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Tomato;
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_BlockForeColor.
        /// </summary>
        public static Color BlockForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Black;
                }

                var key = User.ColorHashKeys.Grid_Row_BlockForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Black;
            }
        }

        /// <summary>
        /// Resolved under Label_ForeColor. The default is the system ControlText color, so without
        /// a stored color the label follows the Windows color settings at each read.
        /// </summary>
        public static Color LabelForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SystemColors.ControlText;
                }

                var key = User.ColorHashKeys.Label_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Resolved under GroupBox_ForeColor, defaulting to RGB (0, 70, 213).
        /// </summary>
        public static Color GroupBoxForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(0, 70, 213);
                }

                var key = User.ColorHashKeys.GroupBox_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(0, 70, 213);
            }
        }

        /// <summary>
        /// Resolved under NavigationPanel_BackColor, defaulting to Silver.
        /// </summary>
        public static Color NavigationPanelBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Silver;
                }

                var key = User.ColorHashKeys.NavigationPanel_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Silver;
            }
        }

        /// <summary>
        /// Resolved under TabPage_ForeColor, defaulting to Black.
        /// </summary>
        public static Color TabPageForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Black;
                }

                var key = User.ColorHashKeys.TabPage_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Black;
            }
        }

        /// <summary>
        /// Looked up under GroupPanel_ContentColor rather than a key with BackColor in its name;
        /// the default is LightGray.
        /// </summary>
        public static Color GroupPanelBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.LightGray;
                }

                var key = User.ColorHashKeys.GroupPanel_ContentColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.LightGray;
            }
        }

        /// <summary>
        /// Resolved under GroupPanel_HeaderColor with the gray (125, 125, 125) as default.
        /// </summary>
        public static Color GroupPanelHeaderColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(125, 125, 125);
                }

                var key = User.ColorHashKeys.GroupPanel_HeaderColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(125, 125, 125);
            }
        }

        /// <summary>
        /// Resolved under GroupPanel_HeaderTextColor, defaulting to White.
        /// </summary>
        public static Color GroupPanelHeaderForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.GroupPanel_HeaderTextColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.White;
            }
        }

        /// <summary>
        /// Resolved under GroupPanel_BorderColor, defaulting to DimGray.
        /// </summary>
        public static Color GroupPanelBorderColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.DimGray;
                }

                var key = User.ColorHashKeys.GroupPanel_BorderColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.DimGray;
            }
        }

        /// <summary>
        /// Uses ReadOnlyText_ForeColor, a different key from the NonEditableField_ForeColor key
        /// behind ReadOnlyControlForeColor, so the two colors can be set independently.
        /// </summary>
        public static Color ReadOnlyText
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Navy;
                }

                var key = User.ColorHashKeys.ReadOnlyText_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Navy;
            }
        }

        /// <summary>
        /// Resolved under Form_BackColor with the light gray (232, 232, 232) as default.
        /// </summary>
        public static Color FormBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(232, 232, 232);
                }

                var key = User.ColorHashKeys.Form_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(232, 232, 232);
            }
        }

        /// <summary>
        /// Resolved under TextBox_ForeColor. RequiredTextBoxForeColor falls back to whatever this
        /// property resolves to.
        /// </summary>
        public static Color TextBoxForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Maroon;
                }

                var key = User.ColorHashKeys.TextBox_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Maroon;
            }
        }

        /// <summary>
        /// Resolved under TextBox_BackColor. The default is the system Window color, so it tracks
        /// the Windows settings when nothing is stored.
        /// </summary>
        public static Color TextBoxBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SystemColors.Window;
                }

                var key = User.ColorHashKeys.TextBox_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : SystemColors.Window;
            }
        }

        /// <summary>
        /// Both the design-time value and the fallback read TextBoxForeColor, which runs its own
        /// full lookup. Without a TextBox_RequiredForeColor color, required text boxes therefore
        /// take whatever ordinary text boxes resolve to, including user and alternate colors.
        /// </summary>
        public static Color RequiredTextBoxForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    // TextBoxForeColor is also in its design branch here, so this yields Maroon.
                    return TextBoxForeColor;
                }

                var key = User.ColorHashKeys.TextBox_RequiredForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                // The conditional operator evaluates only the chosen branch, so the second lookup
                // through TextBoxForeColor runs only when newColor is null.
                return (newColor.HasValue) ? newColor.Value : TextBoxForeColor;
            }
        }

        /// <summary>
        /// Resolved under TextBox_RequiredBackColor with (255, 224, 168) as default. It is also the
        /// run-time fallback of SelectedRowNonSelectedCellsGridBackColor.
        /// </summary>
        public static Color RequiredTextBoxBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(255, 224, 168);
                }

                var key = User.ColorHashKeys.TextBox_RequiredBackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(255, 224, 168);
            }
        }

        /// <summary>
        /// Resolved under NumberField_PositiveForeColor, defaulting to Blue.
        /// </summary>
        public static Color NumberBoxPositiveForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Blue;
                }

                var key = User.ColorHashKeys.NumberField_PositiveForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Blue;
            }
        }

        /// <summary>
        /// Resolved under NumberField_NegativeForeColor, defaulting to Red.
        /// </summary>
        public static Color NumberBoxNegativeForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Red;
                }

                var key = User.ColorHashKeys.NumberField_NegativeForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Red;
            }
        }

        /// <summary>
        /// Resolved under NumberField_BackColor with the system Window color as default.
        /// </summary>
        public static Color NumberBoxBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SystemColors.Window;
                }

                var key = User.ColorHashKeys.NumberField_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : SystemColors.Window;
            }
        }

        /// <summary>
        /// Resolved under CheckBox_ForeColor. The check box background is the fixed Transparent
        /// field above and is not looked up.
        /// </summary>
        public static Color CheckBoxForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.MediumBlue;
                }

                var key = User.ColorHashKeys.CheckBox_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.MediumBlue;
            }
        }

        /// <summary>
        /// Resolved under LinkLabel_ForeColor, defaulting to Green. The active link color is the
        /// fixed DodgerBlue field instead.
        /// </summary>
        public static Color LinkLabelForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Green;
                }

                var key = User.ColorHashKeys.LinkLabel_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Green;
            }
        }

        /// <summary>
        /// Resolved under RadioButton_ForeColor, defaulting to MediumBlue like CheckBoxForeColor.
        /// </summary>
        public static Color RadioButtonForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.MediumBlue;
                }

                var key = User.ColorHashKeys.RadioButton_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.MediumBlue;
            }
        }

        /// <summary>
        /// Resolved under Button_ForeColor, defaulting to Black.
        /// </summary>
        public static Color ButtonForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Black;
                }

                var key = User.ColorHashKeys.Button_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Black;
            }
        }

        /// <summary>
        /// Resolved under Button_BackColor, defaulting to WhiteSmoke.
        /// </summary>
        public static Color ButtonBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.WhiteSmoke;
                }

                var key = User.ColorHashKeys.Button_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.WhiteSmoke;
            }
        }

        /// <summary>
        /// Fixed colors with no design-mode branch and no lookup, so neither user colors nor the
        /// alternate scheme affect them.
        /// </summary>
        public static Color InactiveTableRowBackColor
        {
            get
            {
                return Color.LightGreen;
            }
        }

        public static Color InactiveTableRowForeColor
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Combo boxes resolve under the DropDown_ForeColor key, whose name differs from the
        /// property's.
        /// </summary>
        public static Color ComboBoxForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Green;
                }

                var key = User.ColorHashKeys.DropDown_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Green;
            }
        }

        /// <summary>
        /// Resolved under DropDown_BackColor with the system Window color as default.
        /// </summary>
        public static Color ComboBoxBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SystemColors.Window;
                }

                var key = User.ColorHashKeys.DropDown_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : SystemColors.Window;
            }
        }

        /// <summary>
        /// Has the same defaults as TextBoxForeColor but its own DateTextBox_ForeColor key, so a
        /// stored text box color does not carry over to date boxes.
        /// </summary>
        public static Color DateTextBoxForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Maroon;
                }

                var key = User.ColorHashKeys.DateTextBox_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Maroon;
            }
        }

        /// <summary>
        /// Resolved under DateTextBox_BackColor with the system Window color as default.
        /// </summary>
        public static Color DateTextBoxBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SystemColors.Window;
                }

                var key = User.ColorHashKeys.DateTextBox_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : SystemColors.Window;
            }
        }

        /// <summary>
        /// Resolved under HighlightedField_ForeColor. UnFocusedSelectedGridRowForeColor returns
        /// this property in design mode.
        /// </summary>
        public static Color SelectedForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.HighlightedField_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.White;
            }
        }

        /// <summary>
        /// Resolved under HighlightedField_BackColor, defaulting to the system Highlight color.
        /// </summary>
        public static Color SelectedBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SystemColors.Highlight;
                }

                var key = User.ColorHashKeys.HighlightedField_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : SystemColors.Highlight;
            }
        }

        /// <summary>
        /// Design mode gives White, but at run time a null lookup falls back to
        /// RequiredTextBoxBackColor, which runs its own lookup. With neither key stored, the
        /// running program shows (255, 224, 168) where the designer shows White.
        /// </summary>
        public static Color SelectedRowNonSelectedCellsGridBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.Grid_ActiveRowNonSelectedCellBackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                // Reached only when the Grid_ActiveRowNonSelectedCellBackColor lookup yields null.
                return (newColor.HasValue) ? newColor.Value : BControlColors.RequiredTextBoxBackColor;
            }
        }

        /// <summary>
        /// Resolved under DisabledField_BackColor. Its result is the base of the ReadOnlyBackColor
        /// fallback and of the UnFocusedSelectedGridRowColorReadOnly field.
        /// </summary>
        public static Color DisabledBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(235, 235, 235);
                }

                var key = User.ColorHashKeys.DisabledField_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(235, 235, 235);
            }
        }

        /// <summary>
        /// Resolved under DisabledField_ForeColor, defaulting to White.
        /// </summary>
        public static Color DisabledForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.DisabledField_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                return (newColor.HasValue) ? newColor.Value : Color.White;
            }
        }

        /// <summary>
        /// Resolved under EditMode_BackColor with (221, 232, 247) as default.
        /// </summary>
        public static Color EditModeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(221, 232, 247);
                }

                var key = User.ColorHashKeys.EditMode_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(221, 232, 247);
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_SelectedButNotFocused. Its default is the same RGB as the
        /// GridHeaderBackColor default.
        /// </summary>
        public static Color UnFocusedSelectedGridRowColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(207, 221, 240);
                }

                var key = User.ColorHashKeys.Grid_Row_SelectedButNotFocused;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(207, 221, 240);
            }
        }

        /// <summary>
        /// Design mode returns SelectedForeColor, which is White there, while the run-time fallback
        /// is the gray (96, 96, 96). The designer and the running program therefore show different
        /// defaults.
        /// </summary>
        public static Color UnFocusedSelectedGridRowForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return SelectedForeColor;
                }

                var key = User.ColorHashKeys.Grid_Row_SelectedButNotFocusedForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(96, 96, 96);
            }
        }

        /// <summary>
        /// Resolved under Grid_BackColor, defaulting to Silver.
        /// </summary>
        public static Color GridBackgroundColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Silver;
                }

                var key = User.ColorHashKeys.Grid_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Silver;
            }
        }

        /// <summary>
        /// Resolved under Grid_LineColor, defaulting to Silver like the grid background.
        /// </summary>
        public static Color GridColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Silver;
                }

                var key = User.ColorHashKeys.Grid_LineColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Silver;
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_BackColor, defaulting to White.
        /// </summary>
        public static Color GridRowColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.Grid_Row_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.White;
            }
        }

        /// <summary>
        /// Resolved under Grid_Row_AlternatingBackColor with (236, 245, 251) as default.
        /// </summary>
        public static Color GridAlternatingRowColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(236, 245, 251);
                }

                var key = User.ColorHashKeys.Grid_Row_AlternatingBackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(236, 245, 251);
            }
        }

        /// <summary>
        /// Resolved under Grid_Header_BackColor with (207, 221, 240) as default.
        /// </summary>
        public static Color GridHeaderBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.FromArgb(207, 221, 240);
                }

                var key = User.ColorHashKeys.Grid_Header_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.FromArgb(207, 221, 240);
            }
        }

        /// <summary>
        /// Resolved under Grid_Header_ForeColor, defaulting to Black.
        /// </summary>
        public static Color GridHeaderForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.Black;
                }

                var key = User.ColorHashKeys.Grid_Header_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }
                return (newColor.HasValue) ? newColor.Value : Color.Black;
            }
        }

        /// <summary>
        /// Resolved under NonEditableField_BackColor. When that yields nothing, the color is
        /// DisabledBackColor darkened by 20 percent, and DisabledBackColor goes through its own
        /// full lookup. Design-mode example: gray 235 has lightness about 0.92, 20 percent less is
        /// about 0.74, which gives a gray of about 188.
        /// </summary>
        public static Color ReadOnlyBackColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return DarkenColor(DisabledBackColor, 20);
                }

                var key = User.ColorHashKeys.NonEditableField_BackColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                // DarkenColor runs only when the key gives null, and it then costs a second lookup
                // for DisabledBackColor.
                return (newColor.HasValue) ? newColor.Value : DarkenColor(DisabledBackColor, 20);
            }
        }

        /// <summary>
        /// Always 10 percent darker than what ReadOnlyBackColor resolves to at this read. From the
        /// design-time gray of about 188, that is about 169.
        /// </summary>
        public static Color ReadOnlyBackColorFocused
        {
            get
            {
                return DarkenColor(ReadOnlyBackColor, 10);
            }
        }

        /// <summary>
        /// Resolved under NonEditableField_ForeColor. Every ReadOnly...ForeColor property below
        /// returns this value.
        /// </summary>
        public static Color ReadOnlyControlForeColor
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    return Color.White;
                }

                var key = User.ColorHashKeys.NonEditableField_ForeColor;
                Color? newColor = ApplicationGlobal.User.GetUserFieldColor(key);
                if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                {
                    if (ApplicationGlobal.MainForm.Startup.UseAlternateColor())
                    {
                        newColor = ApplicationGlobal.MainForm.Startup.GetAlternateColor(key);
                    }
                }

                return (newColor.HasValue) ? newColor.Value : Color.White;
            }
        }

        // derived colors

        public static Color ReadOnlyTextBoxForeColor
        {
            // The ReadOnly...ForeColor properties in this group have no keys of their own, so they
            // always share one color.
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyRequiredTextBoxForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyNumberBoxPositiveForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyNumberBoxNegativeForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyCheckBoxForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyLinkLabelForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyRadioButtonForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyButtonForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyComboBoxForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        public static Color ReadOnlyDateTextBoxForeColor
        {
            get { return ReadOnlyControlForeColor; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raises lightness in proportion to the current lightness, not by a fixed step: new L = L
        /// + L × percent / 100. Example: L 0.4 with percent 50 gives 0.6, while L 0.6 with percent
        /// 85 reaches 1.11, which the HSL setter clamps to 1, giving white. Black (L 0) stays black
        /// whatever the percent.
        /// </summary>
        public static Color LightenColor(Color color, int percent)
        {
            // Dividing by 100.0 keeps the fraction in floating point. Integer division would turn
            // every percent below 100 into 0.
            double a = percent / 100.0;
            // A negative percent counts as 0, so this never darkens, though the color still makes
            // the HSL round trip.
            a = Math.Max(0, a);
            // GetBrightness returns the HSL lightness on the 0 to 1 scale that HSL.L uses.
            double l = color.GetBrightness();
            l = l + (l * a);
            // Hue and saturation are kept. The rebuilt color is always opaque because HSL_to_RGB
            // uses the three-argument FromArgb.
            return (SetBrightness(color, l));
        }

        /// <summary>
        /// Mirror of LightenColor: new L = L − L × percent / 100. Example: L 0.8 with percent 25
        /// gives 0.6. Any percent of 100 or more reaches 0 and yields black.
        /// </summary>
        public static Color DarkenColor(Color color, int percent)
        {
            double a = percent / 100.0;
            // The clamp at 0 means a negative percent cannot be used to lighten.
            a = Math.Max(0, a);
            double l = color.GetBrightness();
            l = l - (l * a);
            return (SetBrightness(color, l));
        }

        /// <summary>
        /// Holds hue, saturation and lightness, each as a fraction from 0 to 1. Every setter clamps
        /// its value into that range, which keeps out-of-range results from LightenColor and
        /// DarkenColor usable.
        /// </summary>
        protected class HSL
        {
            private double _h, _s, _l;
            /// <summary>
            /// Hue is stored as a fraction of a full turn rather than in degrees, which is why
            /// RGB_to_HSL divides by 360.
            /// </summary>
            public double H { get { return _h; } set { _h = value; _h = _h > 1 ? 1 : _h < 0 ? 0 : _h; } }
            public double S { get { return _s; } set { _s = value; _s = _s > 1 ? 1 : _s < 0 ? 0 : _s; } }
            public double L { get { return _l; } set { _l = value; _l = _l > 1 ? 1 : _l < 0 ? 0 : _l; } }
        }

        /// <summary>
        /// Converts HSL back to an opaque RGB color with the usual two-intermediate formula. Each
        /// channel from 0 to 1 is multiplied by 255 and truncated by the int cast, so 0.999 gives
        /// 254, and a round trip can lower a channel by one.
        /// </summary>
        protected static Color HSL_to_RGB(HSL hsl)
        {
            double r = 0, g = 0, b = 0;
            // Zero lightness is black whatever the hue and saturation.
            if (hsl.L == 0)
            {
                r = g = b = 0;
            }
            else
            {
                // Zero saturation gives a gray with every channel equal to the lightness. For
                // example, L 0.5 gives (127, 127, 127) after truncation.
                if (hsl.S == 0)
                {
                    r = g = b = hsl.L;
                }
                else
                {
                    // temp2 is the highest value any channel can take and temp1 the lowest. Up to
                    // L 0.5 both move up together; above it temp2 approaches 1 and the span
                    // narrows toward white.
                    var temp2 = ((hsl.L <= 0.5) ? hsl.L * (1.0 + hsl.S) : hsl.L + hsl.S - (hsl.L * hsl.S));
                    var temp1 = 2 * hsl.L - temp2;

                    // Red, green and blue sample the hue a third of a turn apart: red at H + 1/3,
                    // green at H, blue at H − 1/3.
                    var t3 = new[] { hsl.H + (1.0 / 3.0), hsl.H, hsl.H - (1.0 / 3.0) };
                    var clr = new double[] { 0, 0, 0 };
                    for (var i = 0; i < 3; i++)
                    {
                        // Wraps the sample back into 0 to 1, since H + 1/3 can exceed 1 and H −
                        // 1/3 can fall below 0.
                        if (t3[i] < 0) t3[i] += 1;
                        if (t3[i] > 1) t3[i] -= 1;

                        // The hue wheel is split into four pieces: a rising ramp below 1/6, the
                        // top value up to 1/2, a falling ramp up to 2/3, and the bottom value
                        // beyond that. Example: pure red with H 0, S 1 and L 0.5 has temp2 1 and
                        // temp1 0. Red samples 1/3 and takes temp2, green samples 0 and gets 0 on
                        // the ramp, and blue samples 2/3 after wrapping and takes temp1, so the
                        // result is (255, 0, 0).
                        if (6.0 * t3[i] < 1)
                            clr[i] = temp1 + (temp2 - temp1) * t3[i] * 6.0;
                        else if (2.0 * t3[i] < 1)
                            clr[i] = temp2;
                        else if (3.0 * t3[i] < 2.0)
                            clr[i] = (temp1 + (temp2 - temp1) * ((2.0 / 3.0) - t3[i]) * 6.0);
                        else
                            clr[i] = temp1;
                    }
                    r = clr[0];
                    g = clr[1];
                    b = clr[2];
                }
            }
            // With S and L clamped, temp1 and temp2 lie in 0 to 1, and every channel lies between
            // them. The products therefore stay within 0 to 255, the range FromArgb accepts.
            return (Color.FromArgb((int)(255 * r), (int)(255 * g), (int)(255 * b)));
        }

        /// <summary>
        /// Reads the three components directly from System.Drawing.Color, which reports brightness
        /// and saturation in the HSL sense on a 0 to 1 scale and hue in degrees.
        /// </summary>
        protected static HSL RGB_to_HSL(Color c)
        {
            var hsl = new HSL();
            // GetHue gives degrees from 0 up to but not including 360, so the fraction stays below
            // 1 and the clamp in the H setter leaves it unchanged.
            hsl.H = c.GetHue() / 360.0;
            hsl.L = c.GetBrightness();
            hsl.S = c.GetSaturation();
            return (hsl);
        }

        /// <summary>
        /// Replaces only the lightness and keeps hue and saturation. The brightness argument may
        /// lie outside 0 to 1 because the L setter clamps it. For example, 1.2 becomes 1, where
        /// temp1 and temp2 both equal 1 and any hue yields white.
        /// </summary>
        protected static Color SetBrightness(Color c, double brightness)
        {
            HSL hsl = BControlColors.RGB_to_HSL(c);

            hsl.L = brightness;

            return (BControlColors.HSL_to_RGB(hsl));
        }

        #endregion
    }
}
