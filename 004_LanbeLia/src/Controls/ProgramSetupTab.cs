/*
 * Describes program setup buttons and groups them by category. A ProgramSetupTab holds a category,
 * a header-hiding flag and an ordered Buttons list. Each ProgramSetupButton carries its text,
 * description and group box name, either table-info settings or a setup form type with arguments,
 * and the security it needs. Every ProgramSetupButton constructor ends in the six-argument
 * table-info constructor; the form-type overloads then fill in the form type, arguments and admin
 * flag. The property setters store a value only when it differs and have no other effect.
 */
using System.Collections.Generic;
using MelveTor.Data;
using MelveTor.Security.User;

namespace LanbeLia.Controls
{
    /// <summary>
    /// Category is set once from the constructor; Buttons starts empty and is filled by callers in
    /// the order they add.
    /// </summary>
    public class ProgramSetupTab
    {
        /// <summary>
        /// Category that is the grouping of these buttons
        /// </summary>
        private ProgramSetupCategory _Category;
        public ProgramSetupCategory Category
        {
            get { return _Category; }
            set
            {
                if(_Category != value)
                {
                    _Category = value;
                }
            }
        }
        
        /// <summary>
        /// Hides the header text if one exists
        /// </summary>
        private bool _HideHeaderText = false;
        public bool HideHeaderText
        {
            get { return _HideHeaderText; }
            set
            {
                if(_HideHeaderText != value)
                {
                    _HideHeaderText = value;
                }
            }
        }
        
        /// <summary>
        /// Buttons in this grouping
        /// </summary>
        public List<ProgramSetupButton> Buttons = new List<ProgramSetupButton>();

        /// <summary>
        /// Group of Buttons to show
        /// </summary>
        public ProgramSetupTab(ProgramSetupCategory category)
        {
            this.Category = category;
        }
    }

    /// <summary>
    /// Plain data holder for one setup button; only ButtonControl is restricted, and it can be set
    /// only inside this assembly.
    /// </summary>
    public class ProgramSetupButton
    {
        /// <summary>
        /// Starts null and is overwritten by every constructor through the final six-argument one.
        /// </summary>
        private string _GroupBoxName = null;
        public string GroupBoxName
        {
            get { return _GroupBoxName; }
            set
            {
                if(_GroupBoxName != value)
                {
                    _GroupBoxName = value;
                }
            }
        }
        
        /// <summary>
        /// Text to show on the top of the button
        /// </summary>
        private string _ButtonText;
        public string ButtonText
        {
            get { return _ButtonText; }
            set
            {
                _ButtonText = value;
            }
        }

        /// <summary>
        /// Longer text to describe the button
        /// </summary>
        private string _ButtonDescription;
        public string ButtonDescription
        {
            get { return _ButtonDescription; }
            set
            {
                _ButtonDescription = value;
            }
        }
        
        /// <summary>
        /// Category to this button
        /// </summary>
        private ProgramSetupCategory _Category;
        /// <summary>
        /// No constructor sets this, so it stays at its default until a caller assigns it.
        /// </summary>
        public ProgramSetupCategory Category
        {
            get { return _Category; }
            set 
            { 
                if(_Category != value)
                {
                    _Category = value;
                }
            }
        }

        /// <summary>
        /// Table info key name to use to get additional setup info
        /// </summary>
        private string _TableInfoKeyName = string.Empty;
        /// <summary>
        /// Initialised to string.Empty, but every constructor overwrites it; buttons built without
        /// a key name hold null here.
        /// </summary>
        public string TableInfoKeyName
        {
            get { return _TableInfoKeyName; }
            set 
            { 
                if(_TableInfoKeyName != value)
                {
                    _TableInfoKeyName = value;
                }
            }
        }
        
        /// <summary>
        /// Setup form type
        /// </summary>
        private System.Type _SetupFormType;
        /// <summary>
        /// Set only by the seven-argument constructor and the overloads that reach it; table-info
        /// buttons leave it null.
        /// </summary>
        public System.Type SetupFormType
        {
            get { return _SetupFormType; }
            set
            {
                if(_SetupFormType != value)
                {
                    _SetupFormType = value;
                }
            }
        }

        /// <summary>
        /// Form arguments to pass
        /// </summary>
        private object[] _SetupFormArguments;
        public object[] SetupFormArguments
        {
            get { return _SetupFormArguments; }
            set
            {
                if(_SetupFormArguments != value)
                {
                    _SetupFormArguments = value;
                }
            }
        }

        /// <summary>
        /// No constructor sets this; it is assigned only through the property.
        /// </summary>
        private GetProgramSetupArguments _SetupFormArgumentsDelegate;
        public GetProgramSetupArguments SetupFormArgumentsDelegate
        {
            get { return _SetupFormArgumentsDelegate; }
            set
            {
                if (_SetupFormArgumentsDelegate != value)
                {
                    _SetupFormArgumentsDelegate = value;
                }
            }
        }

        /// <summary>
        /// Security level required to open this setup form
        /// </summary>
        private SecurityItem _SetupSecurityItem;
        /// <summary>
        /// Every construction path passes a value here; the overloads without a SecurityItem
        /// parameter supply null.
        /// </summary>
        public SecurityItem SetupSecurityItem
        {
            get { return _SetupSecurityItem; }
            set
            {
                if (_SetupSecurityItem != value)
                {
                    _SetupSecurityItem = value;
                }
            }
        }

        /// <summary>
        /// True only when a caller passes requiresAdminSecurity as true; the SecurityItem overloads
        /// pass false.
        /// </summary>
        private bool _SetupRequiresAdminSecurity;
        public bool SetupRequiresAdminSecurity
        {
            get { return _SetupRequiresAdminSecurity; }
            set
            {
                if (_SetupRequiresAdminSecurity != value)
                {
                    _SetupRequiresAdminSecurity = value;
                }
            }
        }

        /// <summary>
        /// Use the table info setup settings
        /// </summary>
        private bool _UseTableInfoSetupSettings;
        public bool UseTableInfoSetupSettings
        {
            get { return _UseTableInfoSetupSettings; }
            set
            {
                if(_UseTableInfoSetupSettings != value)
                {
                    _UseTableInfoSetupSettings = value;
                }
            }
        }

        /// <summary>
        /// This is the end
        /// </summary>
        private bool _EndOfRow;
        /// <summary>
        /// Defaults to false and is never set by a constructor.
        /// </summary>
        public bool EndOfRow
        {
            get { return _EndOfRow; }
            set
            {
                if (_EndOfRow != value)
                {
                    _EndOfRow = value;
                }
            }
        }

        /// <summary>
        /// Control that is being displayed
        /// </summary>
        private LanbeLia.Controls.Common.BButton _ButtonControl;
        /// <summary>
        /// Null until it is assigned from within this assembly.
        /// </summary>
        public LanbeLia.Controls.Common.BButton ButtonControl
        {
            get { return _ButtonControl; }
            internal set { _ButtonControl = value; }
        }

        /// <summary>
        /// The three nulls bind to the System.Type overload, because null cannot convert to bool.
        /// The chain then runs through the form-type, seven-argument and table-info constructors,
        /// giving no form, no arguments, no security item, table info off and a null key name.
        /// </summary>
        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName) : 
            this(buttonText, descriptionText, groupBoxName, null, null, null)
        {
        }

        /// <summary>
        /// Goes straight to the final constructor with a null SecurityItem; no form type or
        /// arguments are set.
        /// </summary>
        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName, bool useTableInfoSetupSettings, string tableInfoKeyName) :
            this(buttonText, descriptionText, groupBoxName, useTableInfoSetupSettings, tableInfoKeyName, null)
        {
        }

        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName, System.Type setupFormType) :
            this(buttonText, descriptionText, groupBoxName, setupFormType, null, null)
        {}

        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName, System.Type setupFormType, object[] setupFormArguments, SecurityItem setupFormSecurityItem) :
            this(buttonText, descriptionText, groupBoxName, setupFormType, setupFormArguments, setupFormSecurityItem, false)
        {
        }

        /// <summary>
        /// Same chain as the SecurityItem overload, with a null SecurityItem and the caller's admin
        /// flag.
        /// </summary>
        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName, System.Type setupFormType, object[] setupFormArguments, bool requiresAdminSecurity) :
            this(buttonText, descriptionText, groupBoxName, setupFormType, setupFormArguments, null, requiresAdminSecurity)
        {
        }

        /// <summary>
        /// Runs the final constructor with table info off and a null key name, then stores the form
        /// type, arguments and admin flag, which that constructor leaves untouched.
        /// </summary>
        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName, System.Type setupFormType, object[] setupFormArguments, SecurityItem setupFormSecurityItem, bool requiresAdminSecurity) : 
            this(buttonText, descriptionText, groupBoxName, false, null, setupFormSecurityItem)
        {
            _SetupFormType = setupFormType;
            _SetupFormArguments = setupFormArguments;
            _SetupRequiresAdminSecurity = requiresAdminSecurity;
        }

        /// <summary>
        /// Every overload ends here. It assigns the fields directly rather than through the
        /// properties and leaves the form type, arguments and admin flag to the seven-argument
        /// constructor.
        /// </summary>
        public ProgramSetupButton(string buttonText, string descriptionText, string groupBoxName,
            bool useTableInfoSetupSettings, string tableInfoKeyName, SecurityItem setupFormSecurityItem)
        {
            _TableInfoKeyName = tableInfoKeyName;
            _UseTableInfoSetupSettings = useTableInfoSetupSettings;

            _ButtonText = buttonText;
            _ButtonDescription = descriptionText;
            _GroupBoxName = groupBoxName;
            _SetupSecurityItem = setupFormSecurityItem;
        }
    }
}
