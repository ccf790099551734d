/*
 * A grid column that holds settings for numeric cells: input type, range, decimal places, dollar
 * sign, commas, zero suppression and cell editing. The constructor installs a
 * DataGridViewBNumberBoxCell template built with this column, and Clone copies every setting to
 * the new column. InputType drives the other settings. Choosing it resets Minimum and Maximum to
 * that type's full range and, for integral types, forces DecimalPlaces to zero. CheckMin and
 * CheckMax clamp a requested bound to the range of the current input type.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanbeLia.Controls.Common
{
    public class DataGridViewBNumberBoxColumn : DataGridViewTextBoxColumn
    {
        public enum DecimalImpliedOptions
        {
            Normal,
            Implied,
            ProgramDefault
        }

        public enum NumEditType
        {
            Double,
            Integer,
            Short,
            Long
        }

        /// <summary>
        /// Callback that receives the column and a cell's row and column indexes and returns a bool
        /// for that cell.
        /// </summary>
        public delegate bool SuppressCellValueDelegate(DataGridViewBNumberBoxColumn column, int rowIndex, int columnIndex);

        #region " Properties "

        /// <summary>
        /// Null by default; the setter stores any delegate, including null.
        /// </summary>
        SuppressCellValueDelegate _SuppressCellValue = null;
        [DefaultValue(null)]
        public SuppressCellValueDelegate SuppressCellValue
        {
            get { return _SuppressCellValue; }
            set
            {
                if (_SuppressCellValue == value)
                    return;
                _SuppressCellValue = value;
            }
        }

        NumEditType _InputType = NumEditType.Double;
        [DefaultValue(NumEditType.Double)]
        [Description("Sets the numeric type allowed")]
        [Category("Behavior")]
        public NumEditType InputType
        {
            get { return _InputType; }
            set
            {
                if (_InputType == value)
                    return;
                // _InputType is stored before the switch so the DecimalPlaces setter below sees
                // the new type and stores 0.
                _InputType = value;
                // Each change resets the range to the full span of the new type, so a custom
                // Minimum or Maximum must be set after InputType. Switching back to Double
                // restores the double range but leaves DecimalPlaces at 0.
                switch (value)
                {
                    case NumEditType.Double:
                        Minimum = Double.MinValue;
                        Maximum = Double.MaxValue;
                        break;
                    case NumEditType.Integer:
                        Minimum = Int32.MinValue;
                        Maximum = Int32.MaxValue;
                        DecimalPlaces = 0;
                        break;
                    case NumEditType.Short:
                        Minimum = Int16.MinValue;
                        Maximum = Int16.MaxValue;
                        DecimalPlaces = 0;
                        break;
                    case NumEditType.Long:
                        Minimum = Int64.MinValue;
                        Maximum = Int64.MaxValue;
                        DecimalPlaces = 0;
                        break;
                    default:
                        Minimum = Double.MinValue;
                        Maximum = Double.MaxValue;
                        break;
                }
                
            }
        }

        bool _UseDollarSign = false;
        [DefaultValue(false)]
        [Description("Show Dollar Sign Prefix")]
        [Category("Behavior")]
        public bool UseDollarSign
        {
            get { return _UseDollarSign; }
            set
            {
                if (_UseDollarSign == value)
                    return;
                _UseDollarSign = value;
            }
        }

        bool _UseComma = false;
        [DefaultValue(false)]
        [Description("Separate value with commas")]
        [Category("Behavior")]
        public bool UseComma
        {
            get { return _UseComma; }
            set
            {
                if (_UseComma == value)
                    return;
                _UseComma = value;
            }
        }

        int _DecimalPlaces = 0;
        [DefaultValue(0)]
        [Description("Sets the allowed decimal places")]
        [Category("Behavior")]
        public int DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set
            {
                // The value is kept only for Double; integral types store 0 whatever is passed, so
                // setting 2 on an Integer column leaves 0. Any InputType outside the four members
                // throws ApplicationException.
                switch (_InputType)
                {
                    case NumEditType.Double:
                        _DecimalPlaces = value;
                        break;
                    case NumEditType.Integer:
                        _DecimalPlaces = 0;
                        break;
                    case NumEditType.Short:
                        _DecimalPlaces = 0;
                        break;
                    case NumEditType.Long:
                        _DecimalPlaces = 0;
                        break;
                    default:
                        throw new System.ApplicationException();
                }
            }
        }

        /// <summary>
        /// Starts at the full double range; each InputType change overwrites it with that type's
        /// minimum.
        /// </summary>
        double _Minimum = Double.MinValue;
        [DefaultValue(Double.MinValue)]
        [Description("Sets the Minimum allowed value")]
        [Category("Behavior")]        
        public double Minimum
        {
            get { return _Minimum; }
            set { _Minimum = value; }
        }

        double _Maximum = Double.MaxValue;
        [DefaultValue(Double.MaxValue)]
        [Description("Sets the Maximum allowed value")]
        [Category("Behavior")]
        public double Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; }
        }

        /// <summary>
        /// When set, an empty string is to be shown instead of zero; the flag is only stored here.
        /// </summary>
        bool _SuppressZeros = false;
        [DefaultValue(false)]
        [Description("Display an empty string in place of zero")]
        [Category("Behavior")]
        public bool SuppressZeros
        {
            get { return _SuppressZeros; }
            set { _SuppressZeros = value; }
        }

        /// <summary>
        /// Narrows SuppressZeros to read-only cells; like SuppressZeros, it is only stored here.
        /// </summary>
        bool _OnlySuppressZerosForReadOnly = false;
        [DefaultValue(false)]
        [Description("Only apply SuppressZeros flag to ReadOnly fields")]
        [Category("Behavior")]
        public bool OnlySuppressZerosForReadOnly
        {
            get { return _OnlySuppressZerosForReadOnly; }
            set
            {
                if (_OnlySuppressZerosForReadOnly == value)
                    return;
                _OnlySuppressZerosForReadOnly = value;
            }
        }

        /// <summary>
        /// Editing flag that is stored and copied by Clone but not read in this class.
        /// </summary>
        bool _DoCellEditing = true;
        [DefaultValue(true)]
        public bool DoCellEditing
        {
            get { return _DoCellEditing; }
            set
            {
                if (_DoCellEditing == value)
                    return;
                _DoCellEditing = value;
            }
        } 

        #endregion 

        public DataGridViewBNumberBoxColumn() : base()
        {
            // The grid copies the cell template for new rows, so each new cell starts from a
            // template built with this column.
            this.CellTemplate = new DataGridViewBNumberBoxCell(this);
        }

        public override object Clone()
        {
            // Each field declared in this class is copied by hand so the copy keeps its settings,
            // including the SuppressCellValue delegate. A field added to the class needs a line
            // here as well.
            DataGridViewBNumberBoxColumn dataGridViewBNumberBoxColumn = (DataGridViewBNumberBoxColumn) base.Clone();
            dataGridViewBNumberBoxColumn._UseDollarSign = this._UseDollarSign;
            dataGridViewBNumberBoxColumn._UseComma = this._UseComma;
            dataGridViewBNumberBoxColumn._DecimalPlaces = this._DecimalPlaces;
            dataGridViewBNumberBoxColumn._Maximum = this._Maximum;
            dataGridViewBNumberBoxColumn._Minimum = this._Minimum;
            dataGridViewBNumberBoxColumn._SuppressZeros = this._SuppressZeros;
            dataGridViewBNumberBoxColumn._OnlySuppressZerosForReadOnly = this._OnlySuppressZerosForReadOnly;
            dataGridViewBNumberBoxColumn._InputType = this._InputType;
            dataGridViewBNumberBoxColumn._DoCellEditing = this._DoCellEditing;
            dataGridViewBNumberBoxColumn._SuppressCellValue = this._SuppressCellValue;
            return dataGridViewBNumberBoxColumn;
        }

        /// <summary>
        /// Returns the larger of Min and the smallest value of the current input type, as a double.
        /// For Integer, -5000000000 becomes -2147483648 while -10 is kept. Long compares against
        /// Int64.MinValue converted to double.
        /// </summary>
        double CheckMin(double Min)
        {
            double val;
            switch (_InputType)
            {
                case NumEditType.Double:
                    val = (Double.MinValue >= Min) ? Double.MinValue : Min;
                    break;
                case NumEditType.Integer:
                    val = (Int32.MinValue >= Min) ? Int32.MinValue : Min;
                    break;
                case NumEditType.Short:
                    val = (Int16.MinValue >= Min) ? Int16.MinValue : Min;
                    break;
                case NumEditType.Long:
                    val = (Int64.MinValue >= Min) ? Int64.MinValue : Min;
                    break;
                default:
                    throw new System.ApplicationException();
            }
            return val;
        }

        /// <summary>
        /// Mirror of CheckMin: returns the smaller of Max and the type's largest value. Short turns
        /// 40000 into 32767 and keeps 100. Any other InputType throws ApplicationException.
        /// </summary>
        double CheckMax(double Max)
        {
            double val = Max;
            switch (_InputType)
            {
                case NumEditType.Double:
                    val = (Double.MaxValue <= Max) ? Double.MaxValue : Max;
                    break;
                case NumEditType.Integer:
                    val = (Int32.MaxValue <= Max) ? Int32.MaxValue : Max;
                    break;
                case NumEditType.Short:
                    val = (Int16.MaxValue <= Max) ? Int16.MaxValue : Max;
                    break;
                case NumEditType.Long:
                    val = (Int64.MaxValue <= Max) ? Int64.MaxValue : Max;
                    break;
                default:
                    throw new System.ApplicationException();
            }
            
            return val;
        }
    }
}
