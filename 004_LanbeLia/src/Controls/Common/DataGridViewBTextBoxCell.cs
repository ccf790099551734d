/*
 * Provides a grid text cell that edits through a BTextBox and takes its password and force-caps
 * settings from its owning DataGridViewBTextBoxColumn. Painting goes from Paint, which turns line
 * breaks into spaces, into PaintCell, which draws background, border and text through
 * DataGridHelpers and masks password text. Editing follows the grid's order: KeyEntersEditMode
 * records whether a printable key started the edit and which character it was,
 * InitializeEditingControl sets up the shared editor and replays that character, and
 * DetachEditingControl clears the editor and the recorded key. A DetachingControl flag on the
 * editor stops detach and initialize from running while a detach is already under way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
  public class DataGridViewBTextBoxCell : DataGridViewTextBoxCell
  {

    /// <summary>
    /// Owning column; null when the cell was built with the parameterless constructor, in which
    /// case IsPassword and IgnoreForceCaps read as false and writes to them are dropped.
    /// </summary>
    private DataGridViewBTextBoxColumn parent;
    /// <summary>
    /// Set by KeyEntersEditMode when a printable key starts editing, read by
    /// InitializeEditingControl to seed the editor, and cleared in DetachEditingControl.
    /// </summary>
    private bool _EnteredWithValidKey;
    private char _entryChar;



    public bool IgnoreForceCaps
    {
      get
      {
        return parent != null && parent.IgnoreForceCaps;
      }
      set
      {
        if (parent != null)
          parent.IgnoreForceCaps = value;
      }
    }


    public bool IsPassword
    {
      get
      {
        if (parent == null)
          return false;
        else
          return parent.IsPassword;
      }
      set
      {
        if (parent == null)
          return;

        parent.IsPassword = value;
      }
    }

    /// <summary>
    /// Not serialized by the designer; holds the character that KeyEntersEditMode recorded for
    /// InitializeEditingControl to replay.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public char EntryChar
    {
      get
      {
        return _entryChar;
      }
      set
      {
        if (_entryChar == value)
          return;

        _entryChar = value;
      }
    }





    /// <summary>
    /// The column's constructor passes itself here for its template cell.
    /// </summary>
    public DataGridViewBTextBoxCell(DataGridViewBTextBoxColumn _parent)
        : base()
    {
      this.parent = _parent;
    }

    public DataGridViewBTextBoxCell()
        : this(null)
    {
    }







    /// <summary>
    /// Forwards to the columnIndex overload using this cell's own ColumnIndex.
    /// </summary>
    [Obsolete("This method has been depreciated.  Please use the version with columnIndex", false)]
    public virtual void PaintCell(Graphics graphics,
                                  Rectangle clipBounds,
                                  Rectangle cellBounds,
                                  int rowIndex,
                                  DataGridViewElementStates cellState,
                                  object value,
                                  object formattedValue,
                                  string errorText,
                                  DataGridViewCellStyle cellStyle,
                                  DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                  DataGridViewPaintParts paintParts,
                                  DataGridView dataGridView,
                                  bool selected
    )
    {

      this.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue,
        errorText, cellStyle, advancedBorderStyle, paintParts, dataGridView, selected);
    }




    public virtual void PaintCell(Graphics graphics,
                                  Rectangle clipBounds,
                                  Rectangle cellBounds,
                                  int rowIndex,
                                  int columnIndex,
                                  DataGridViewElementStates cellState,
                                  object value,
                                  object formattedValue,
                                  string errorText,
                                  DataGridViewCellStyle cellStyle,
                                  DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                  DataGridViewPaintParts paintParts,
                                  DataGridView dataGridView,
                                  bool selected
    )
    {

      var readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, rowIndex, columnIndex);

      if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
        DataGridHelpers.DrawCellBackground(graphics, DataGridView, Selected, !ReadOnly, cellBounds, rowIndex, cellStyle);

      if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
        PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

      var cText = formattedValue.ToString();
      // Text drawing needs ContentForeground; when only background or border parts are requested,
      // the method stops here.
      if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
        return;

      // Password text is masked with one '●' per character, so "abc" is drawn as "●●●"; empty text
      // stays empty.
      if (IsPassword && cText.Length > 0)
        cText = string.Empty.PadLeft(cText.Length, '●');

      DataGridHelpers.DrawText(CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, readOnly, cellBounds, rowIndex, columnIndex, cellStyle, ref cText);
    }





    public override System.Type EditType
    {
      get
      {
        return typeof(BTextBox);
      }
    }


    /// <summary>
    /// A nested call sees DetachingControl already raised and returns at once; the flag is raised
    /// before base.DetachEditingControl and lowered only after the editor's text is cleared, so the
    /// reused editor does not show this cell's text at the next edit.
    /// </summary>
    public override void DetachEditingControl()
    {
      BTextBox control = DataGridView.EditingControl as BTextBox;

      if (control != null)
      {
        if (control.DetachingControl)
          return;
        control.DetachingControl = true;
      }


      base.DetachEditingControl();
      _EnteredWithValidKey = false;

      if (control != null)
      {
        control.Text = string.Empty;
        control.DetachingControl = false;
      }
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
      BTextBox control = DataGridView.EditingControl as BTextBox;

      // Skips setup while the same editor is being detached, so the detach path cannot re-run
      // initialization on it.
      if (control == null || control.DetachingControl)
        return;


      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      BTextBox editor = DataGridView.EditingControl as BTextBox;

      dataGridViewCellStyle.BackColor = BControlColors.EditModeColor;

      if (editor != null)
      {
        DataGridHelpers.SetMaxLengthOnControl(editor);

        // The editor is shared between cells, so a non-password cell must clear a mask left behind
        // by a password cell.
        if (IsPassword)
          control.PasswordChar = '●';
        else if (control.PasswordChar != (char)0)
          control.PasswordChar = (char)0;

        editor.IgnoreForceCaps = IgnoreForceCaps;
        // Reset first so that only a recorded printable key sets it back to true below.
        editor.ValidGridKeyPress = false;
        editor.Margin = new Padding(0);
        editor.Height = this.DataGridView.CurrentRow.Height;

        // Replays the key that started editing: typing "k" on a selected cell makes
        // KeyEntersEditMode store 'k', and here the editor enters edit mode with it.
        if (_EnteredWithValidKey && !char.IsControl(EntryChar))
        {
          editor.ValidGridKeyPress = true;
          editor.EnterEditMode(EntryChar);
        }
      }
    }

    public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
    {
      // Base positioning is always told that no single vertical border was added, whatever the
      // grid passed in.
      singleVerticalBorderAdded = false;

      base.PositionEditingControl(setLocation, setSize, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
    }


    public override bool KeyEntersEditMode(KeyEventArgs e)
    {
      // Cleared first so that a key that does not qualify leaves no stale entry from an earlier
      // press.
      _EnteredWithValidKey = false;

      if (!KeyPressManager.IsCharacterKey(e.KeyCode))
        return base.KeyEntersEditMode(e);



      // Handler for numpad digits...
      if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
      {
        int value = e.KeyValue;
        // NumPad0..NumPad9 have key values 96..105; subtracting 48 gives 48..57, the character
        // codes of '0'..'9', so NumPad7 (103) yields 55, which is '7'.
        value -= 48;

        EntryChar = DataTools.ToType<char>(value);

        _EnteredWithValidKey = true;
      }
      // Key 48-111 & 186-226 are the keys that actually interpret to valid values
      else if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Divide) || (e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.OemBackslash))
      {
        char chr = KeyPressManager.GetCharFromKeyEvent(e);
        // Control characters and Ctrl combinations do not seed the editor.
        if (!char.IsControl(chr) && !e.Control)
        {
          EntryChar = chr;
          _EnteredWithValidKey = true;
        }
        else
          _EnteredWithValidKey = false;
      }
      else if (e.KeyCode == Keys.Space)
      {
        EntryChar = ' ';
        _EnteredWithValidKey = true;
      }


      // The base class always decides whether editing starts; the code above only chooses the seed
      // character.
      return base.KeyEntersEditMode(e);
    }


    public override System.Type ValueType
    {
      get
      {
        return typeof(string);
      }
    }


    public override object Clone()
    {
      DataGridViewBTextBoxCell cell = (DataGridViewBTextBoxCell)base.Clone();
      // Parent is copied here so the clone reads its settings from the same column; a clone with a
      // null parent would report both settings as false.
      cell.parent = parent;
      return cell;
    }



    /// <summary>
    /// The grid calls this method to paint; after the line breaks are replaced, it hands off to
    /// PaintCell with this cell's ColumnIndex, DataGridView and Selected state.
    /// </summary>
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {


      // do not allow crlf in cells.  replace with space.
      if (formattedValue is string)
      {
        string text = formattedValue.ToString();
        // So "a\r\nb" is drawn as "a  b", with one space for each removed character.
        text = text.Replace('\n', ' ');
        text = text.Replace('\r', ' ');
        formattedValue = text;
      }


      this.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
    }


  }
}
