/*
 * Holds the settings for one quick-search entry: its display text, a default search value, the
 * table and field to search, a tree node name to select, and whether it is limited to the
 * toolstrip or the panel. The text is fixed at construction and is what ToString returns, so
 * controls that render items through ToString show it. The hotkey cannot be set from outside
 * except through SetHotKeyOverride, which also raises the override flag.
 */
using System;
using System.Windows.Forms;

namespace LanbeLia
{
    public class QuickSearchItem
    {
        private String _DefaultSearchValue;
        /// <summary>
        /// The two show-only flags are independent booleans; this class does not keep them mutually
        /// exclusive.
        /// </summary>
        private Boolean _OnlyShowInToolstrip;
        private Boolean _OnlyShowInPanel;
        private String _ItemText;
        private Boolean _OverrideHotKey;
        private Keys _HotKey;
        /// <summary>
        /// These three start as empty strings, so an item built with the text-only constructor
        /// reads back empty values rather than null.
        /// </summary>
        private String _DatabaseField = String.Empty;
        private String _DatabaseTable = String.Empty;
        private String _TreeNodeToSelect = String.Empty;


        public String DefaultSearchValue
        {
            get
            {
                return _DefaultSearchValue;
            }
            set
            {
                _DefaultSearchValue = value;
            }
        }


        public Boolean OnlyShowInToolstrip
        {
            get
            {
                return _OnlyShowInToolstrip;
            }
            set
            {
                if (_OnlyShowInToolstrip == value) return;
                _OnlyShowInToolstrip = value;
            }
        }
        public Boolean OnlyShowInPanel
        {
            get
            {
                return _OnlyShowInPanel;
            }
            set
            {
                if (_OnlyShowInPanel == value) return;
                _OnlyShowInPanel = value;
            }
        }

        public String ItemText
        {
            get
            {
                return _ItemText;
            }
            // The private setter means the text can only be assigned by the constructors.
            private set
            {
                if (_ItemText == value) return;
                _ItemText = value;
            }
        }


        public String DatabaseField
        {
            get
            {
                return _DatabaseField;
            }
            set
            {
                if (_DatabaseField == value) return;
                _DatabaseField = value;
                
            }
        }

        public String DatabaseTable
        {
            get
            {
                return _DatabaseTable;
            }
            set
            {
                if (_DatabaseTable == value) return;
                _DatabaseTable = value;
                
            }
        }

        public String TreeNodeToSelect
        {
            get
            {
                return _TreeNodeToSelect;
            }
            set
            {
                if (_TreeNodeToSelect == value) return;
                _TreeNodeToSelect = value;
            }
        }

        public Boolean OverrideHotKey
        {
            get
            {
                return _OverrideHotKey;
            }
        }

        public Keys HotKey
        {
            get
            {
                return _HotKey;
            }
        }

        


        /// <summary>
        /// DefaultSearchValue stays null here, and the hotkey stays Keys.None with the override
        /// flag false.
        /// </summary>
        public QuickSearchItem(String itemText)
        {
            this.ItemText = itemText;
        }

        public QuickSearchItem(String itemText, String databaseTable, String databaseField, String treeNodeToSelect)
        {
            this.ItemText = itemText;
            // Parameters list the table before the field; each setter stores its value
            // independently, so assignment order does not matter.
            this.DatabaseField = databaseField;
            this.DatabaseTable = databaseTable;
            this.TreeNodeToSelect = treeNodeToSelect;
        }


        /// <summary>
        /// Once called, the flag stays true because nothing clears it; a later call only replaces
        /// the key.
        /// </summary>
        public void SetHotKeyOverride(Keys hotkey)
        {
            _OverrideHotKey = true;
            _HotKey = hotkey;
        }

        override public String ToString()
        {

            // Returns null if the item was constructed with null text.
            return ItemText;
        }
    }
}
