/*
 * Holds the IgnoreForceCaps and IsPassword settings for a column of DataGridViewBTextBoxCell
 * cells. Its template cell gets a reference to the column, so the cells read and write these
 * settings here instead of keeping their own.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace LanbeLia.Controls.Common
{
  public class DataGridViewBTextBoxColumn : DataGridViewTextBoxColumn
  {

    private bool _IgnoreForceCaps;
    private bool _IsPassword;


    [DefaultValue(false)]
    public bool IgnoreForceCaps
    {
      get
      {
        return _IgnoreForceCaps;
      }
      set
      {
        if (_IgnoreForceCaps == value)
          return;

        _IgnoreForceCaps = value;
      }
    }


    [DefaultValue(false)]
    public bool IsPassword
    {
      get
      {
        return _IsPassword;
      }
      set
      {
        if (_IsPassword == value)
          return;

        _IsPassword = value;
      }
    }




    public DataGridViewBTextBoxColumn()
    {
      CellTemplate = new DataGridViewBTextBoxCell(this);
    }

    public override object Clone()
    {
      // Both settings are copied onto the clone explicitly after base.Clone.
      DataGridViewBTextBoxColumn clone = (DataGridViewBTextBoxColumn)base.Clone();
      clone.IgnoreForceCaps = _IgnoreForceCaps;
      clone.IsPassword = _IsPassword;
      return clone;
    }
  }
}
