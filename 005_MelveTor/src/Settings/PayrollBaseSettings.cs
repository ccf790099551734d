/*
 * Holds payroll check and direct-deposit defaults as a serializable, change-notifying settings
 * object marked for deep copy. Each setter skips equal values, and otherwise stores the value and
 * raises PropertyChanged with its property name. GetDataTable turns the current instance into a
 * one-row DataTable by reflection, with one column per public property, so adding a property also
 * adds a column there.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace MelveTor.Settings
{
    [Serializable]
    [DeepCopySettingsObject]
    public class PayrollBaseSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// The three format strings start empty rather than null.
        /// </summary>
        private string _DefaultCheckFormat = string.Empty;
        private string _DefaultDirectDepositFormat = string.Empty;
        private string _DefaultRemittanceCheckFormat = string.Empty;

        /// <summary>
        /// These flags are shorts that start at 0, and the int display options below also start at
        /// 0; no setter checks the range.
        /// </summary>
        private short _DefaultCombineLikePaycodesOnChecks = 0;
        private short _DefaultExcludeDirectDepositFromDedExpOnChecks = 0;
        private short _DefaultIncludeExpensesOnChecks = 0;

        private int _DefaultDedExpGrouping = 0;
        private int _DefaultDeductionDisplay = 0;
        private int _DefaultPaymentDisplay = 0;

        private string _DefaultOptionalDirectDepositHeader = string.Empty;
        private short _DefaultShowPrintFriendlyPaycodeOnChecks = 0;


        public string DefaultCheckFormat
        {
            get
            {
                return _DefaultCheckFormat;
            }
            set
            {
                // String == compares contents, so an equal string assigned again raises no event,
                // while null and empty count as different.
                if (_DefaultCheckFormat == value)
                    return;
                _DefaultCheckFormat = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultCheckFormat"));
            }
        }

        public string DefaultDirectDepositFormat
        {
            get
            {
                return _DefaultDirectDepositFormat;
            }
            set
            {
                if (_DefaultDirectDepositFormat == value)
                    return;
                _DefaultDirectDepositFormat = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultDirectDepositFormat"));
            }
        }

        public string DefaultRemittanceCheckFormat
        {
            get
            {
                return _DefaultRemittanceCheckFormat;
            }
            set
            {
                if (_DefaultRemittanceCheckFormat == value)
                    return;
                _DefaultRemittanceCheckFormat = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultRemittanceCheckFormat"));
            }
        }

        public short DefaultCombineLikePaycodesOnChecks
        {
            get
            {
                return _DefaultCombineLikePaycodesOnChecks;
            }
            set
            {
                if (_DefaultCombineLikePaycodesOnChecks == value)
                    return;
                _DefaultCombineLikePaycodesOnChecks = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultCombineLikePaycodesOnChecks"));
            }
        }

        public short DefaultExcludeDirectDepositFromDedExpOnChecks
        {
            get
            {
                return _DefaultExcludeDirectDepositFromDedExpOnChecks;
            }
            set
            {
                if (_DefaultExcludeDirectDepositFromDedExpOnChecks == value)
                    return;
                _DefaultExcludeDirectDepositFromDedExpOnChecks = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultExcludeDirectDepositFromDedExpOnChecks"));
            }
        }

        public short DefaultIncludeExpensesOnChecks
        {
            get
            {
                return _DefaultIncludeExpensesOnChecks;
            }
            set
            {
                if (_DefaultIncludeExpensesOnChecks == value)
                    return;
                _DefaultIncludeExpensesOnChecks = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultIncludeExpensesOnChecks"));
            }
        }

        public int DefaultDedExpGrouping
        {
            get
            {
                return _DefaultDedExpGrouping;
            }
            set
            {
                if (_DefaultDedExpGrouping == value)
                    return;
                _DefaultDedExpGrouping = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultDedExpGrouping"));
            }
        }

        public int DefaultDeductionDisplay
        {
            get
            {
                return _DefaultDeductionDisplay;
            }
            set
            {
                if (_DefaultDeductionDisplay == value)
                    return;
                _DefaultDeductionDisplay = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultDeductionDisplay"));
            }
        }

        public int DefaultPaymentDisplay
        {
            get
            {
                return _DefaultPaymentDisplay;
            }
            set
            {
                if (_DefaultPaymentDisplay == value)
                    return;
                _DefaultPaymentDisplay = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultPaymentDisplay"));
            }
        }

        public string DefaultOptionalDirectDepositHeader
        {
            get
            {
                return _DefaultOptionalDirectDepositHeader;
            }
            set
            {
                if (_DefaultOptionalDirectDepositHeader == value)
                    return;
                _DefaultOptionalDirectDepositHeader = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultOptionalDirectDepositHeader"));
            }
        }

        public short DefaultShowPrintFriendlyPaycodeOnChecks
        {
            get
            {
                return _DefaultShowPrintFriendlyPaycodeOnChecks;
            }
            set
            {
                if (_DefaultShowPrintFriendlyPaycodeOnChecks == value)
                    return;
                _DefaultShowPrintFriendlyPaycodeOnChecks = value;
                OnPropertyChanged(new PropertyChangedEventArgs("DefaultShowPrintFriendlyPaycodeOnChecks"));
            }
        }

        #region Event Handling Code

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers this does nothing; handlers run synchronously inside the setter.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, e);
        }

        #endregion // Event Handling Code

        public DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            ArrayList dataList = new ArrayList();

            // GetType returns the runtime type, so a derived class's public properties become
            // columns too.
            Type objType = this.GetType();
            // GetMembers returns public members in no guaranteed order, so column order is not
            // fixed. The member-type test below filters out the PropertyChanged event and the
            // methods.
            MemberInfo[] members = objType.GetMembers();
            for (int i = 0; i < members.GetLength(0); i++)
            {
                if (members[i].MemberType == MemberTypes.Property)
                {
                    PropertyInfo prop = objType.GetProperty(members[i].Name);
                    string colName = prop.Name.ToString();

                    Type propType = prop.PropertyType;

                    // A DataColumn can't have a Nullable type, so a DateTime? property becomes a
                    // DateTime column, and a missing value is added as null. None of the
                    // properties shown here is DateTime?, so this branch serves derived or
                    // later-added properties.
                    if (propType == typeof(DateTime?))
                    {
                        // Bug in .NET
                        // http://msdn.microsoft.com/en-us/library/29dbab2c.aspx
                        DateTime? dt2 = (DateTime?)prop.GetValue(this, null);
                        dt.Columns.Add(colName, typeof(DateTime));
                        if (dt2.HasValue)
                        {
                            dataList.Add(dt2.Value);
                        }
                        else
                        {
                            dataList.Add(null);
                        }
                    }
                    else
                    {
                        // A property whose column can't be added, for example one of a type
                        // DataTable rejects, is skipped instead of stopping the table. All
                        // properties shown here are string, short or int, which DataTable accepts.
                        try
                        {
                            dt.Columns.Add(colName, propType);
                            dataList.Add(prop.GetValue(this, null));
                        }
                        catch { }
                    }
                }
            }
            // Values were collected in the same order the columns were added, so they line up as
            // the single row.
            dt.Rows.Add(dataList.ToArray());
            return dt;
        }
    }
}
