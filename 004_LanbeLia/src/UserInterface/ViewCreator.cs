using System;

using System.Collections.Generic;

using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;

namespace LanbeLia.UserInterface
{
	///<summary>Creates record views and asigns view properties</summary>
    public static class ViewCreator
	{
		///<summary> Creates a <see cref="LanbeLia.Controls.Base.RecordControl"/> instance 
		/// of type T and updates view names in the startup's ViewDictionary 
		/// and ViewNameToTableNameDictionary.
		 /// Any <see cref="IEscapeToControl"/> objects sent in will have 
		 /// there ControlNames added to the startup's 
		 /// RecordControlToTableViewDictionary.
		///</summary> 
        public static T CreateRecordControl<T>(params IEscapeToControl[] correspondingTableViews)
            where T : RecordControl, new()
        {
            // Returns null instead of throwing when there is no main form or startup, so callers
            // must check the result.
            if (ApplicationGlobal.MainForm == null ||  ApplicationGlobal.MainForm.Startup == null)
                return null;
            T newRecordControl = new T();

            //add to list of views
            ApplicationGlobal.MainForm.Startup.ViewDictionary[newRecordControl.ControlName] =  newRecordControl;
            ApplicationGlobal.MainForm.Startup.ViewNameToTableNameDictionary.Remove(newRecordControl.ControlName);             
            ApplicationGlobal.MainForm.Startup.ViewNameToTableNameDictionary.Add(newRecordControl.ControlName, newRecordControl.RecordTableName);

            // Old table view links are always removed, so a call with no non-null views leaves
            // this record control with no entry at all.
            ApplicationGlobal.MainForm.Startup.RecordControlToTableViewDictionary.Remove(newRecordControl.ControlName);

            List<string> ltvs = new List<string>();

            foreach (IEscapeToControl ltv in correspondingTableViews)
            {
                if (ltv != null)
                {
                    ltvs.Add(ltv.ControlName);
                }
            }

            if (ltvs.Count > 0)
            {
                ApplicationGlobal.MainForm.Startup.RecordControlToTableViewDictionary.Add(newRecordControl.ControlName, ltvs);
            }

            return newRecordControl;
        }
        
		///<summary>
		/// Creates a <see cref="LanbeLia.Controls.Common.TableView"/> instance of the specified database table.
		/// Adds view name and tableview to the startup's ViewDictionary. 
		/// Also adds name to the startup's TableViewNames.
		/// Uses database table name to get table view information, and display string 
		/// paramater to create view name. 
		/// NOTE: Blocking and marking are automatically enabled.
		///</summary> 
        public static Controls.Common.TableView CreateTableView(string databaseTableName, string tableDisplayName)
        {
            return CreateTableView<LanbeLia.Controls.Common.TableView>(databaseTableName, tableDisplayName, true, true);
        }

		///<summary> Creates a <see cref="LanbeLia.Controls.Common.TableView"/> instance of type T 
		/// of the specified database table.
		/// Adds view name and tableview to the startup's ViewDictionary. 
		/// Also adds name to the startup's TableViewNames.
		/// Uses database table name to get table view information, and display string 
		/// paramater to create view name. 
		/// NOTE: Blocking and marking are automatically enabled.
		///</summary> 
        public static T CreateTableView<T>(string databaseTableName, string tableDisplayName)
            where T : LanbeLia.Controls.Common.TableView
        {
            return CreateTableView<T>(databaseTableName, tableDisplayName, true, true);
        }


		///<summary>
		/// Creates a <see cref="LanbeLia.Controls.Common.TableView"/> instance of the specified database table.
		/// Adds view name and tableview to the startup's ViewDictionary. 
		/// Also adds name to the startup's TableViewNames.
		/// Uses database table name to get table view information, and display string 
		/// paramater to create view name. 
		/// NOTE: Blocking and marking are set according to what is passed in.
		///</summary> 
        public static Controls.Common.TableView CreateTableView(string databaseTableName, string tableDisplayName, bool allowBlocking, bool allowMarking)        
        {
            return CreateTableView<LanbeLia.Controls.Common.TableView>(databaseTableName, tableDisplayName, allowBlocking, allowMarking);

        }

		///<summary> Creates a <see cref="LanbeLia.Controls.Common.TableView"/> instance of type T 
		/// of the specified database table.
		/// Adds view name and tableview to the startup's ViewDictionary. 
		/// Also adds name to the startup's TableViewNames.
		/// Uses database table name to get table view information, and display string 
		/// paramater to create view name. 
		/// NOTE: Blocking and marking are set according to what is passed in.
		///</summary> 
        public static T CreateTableView<T>(string databaseTableName, string tableDisplayName, bool allowBlocking, bool allowMarking) 
            where T : LanbeLia.Controls.Common.TableView
        {
            if (ApplicationGlobal.MainForm == null || ApplicationGlobal.MainForm.Startup == null)
                return null;

            // The dictionary indexer is used here. Whether a missing name throws or returns null
            // depends on that dictionary type.
            TableInformation tableInfo = ApplicationGlobal.TableInformationDictionary[databaseTableName];

            if (tableInfo == null)
                return null;

            TableViewInit _SettingsInit = new TableViewInit();

            _SettingsInit.AllowBlocking = allowBlocking;
            // Marking is turned on only if it was requested and the table either indexes the
            // marked field or uses alternate marking.
            _SettingsInit.AllowMarking = allowMarking && (tableInfo.IndexColumns.ContainsKey(tableInfo.MarkedFieldName) || tableInfo.UseAlternateMarking);
            _SettingsInit.LoadFirstPage = false;
            _SettingsInit.AlwaysHideInactive = false;
            if (tableInfo.ConnectionInformation.DBType == MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL)
            {
                _SettingsInit.ShowProgressBarOnInitialLoad = true;
            }

            MelveTor.TableViewInformation.TableViewInformationBase tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(databaseTableName);

            // T must have a public constructor taking the view information, the TableViewInit and
            // the display name, in that order. Otherwise Activator throws at run time.
            T newTableView = (T)Activator.CreateInstance(typeof(T), new object[] { (tableViewInformation), _SettingsInit, (tableDisplayName) });

            ApplicationGlobal.MainForm.Startup.ViewDictionary[newTableView.ControlName] = newTableView;

            // ViewDictionary overwrites an entry with the same name, but TableViewNames is only
            // added to if the name is missing, so it holds no duplicates.
            if (!ApplicationGlobal.MainForm.Startup.TableViewNames.Contains(newTableView.ControlName))
                ApplicationGlobal.MainForm.Startup.TableViewNames.Add(newTableView.ControlName);

            return newTableView;
            
        }
    }

}
