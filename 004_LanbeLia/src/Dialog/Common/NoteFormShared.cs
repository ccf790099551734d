/*
 * Keeps the size of the notes text box font in the user setting NoteFormFontSize, bounded to
 * 8.25–20.25 points. The size changes through a size dialog (LinkFontClicked) or through Ctrl with
 * the keypad plus or minus keys (KeyDownHandler, then UpdateFontSize). Each path updates the
 * setting first and then calls UpdateTextBoxFont to apply it. The key handlers do nothing in edit
 * mode or when the application constants turn the option off.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Tools;
using System.Drawing;

namespace LanbeLia.Dialog.Common
{
    public static class NoteFormShared
    {
        public static readonly double ScaleInterval = 1.0;
        public static readonly double MinFontSize = 8.25;
        public static readonly double MaxFontSize = 20.25;

        /// <summary>
        /// Clamps the stored size only for display and doesn't write it back, so a stored 25 shows
        /// as 20.25. Returns early when the size already matches, to avoid building a new Font, and
        /// keeps the family and style.
        /// </summary>
        public static void UpdateTextBoxFont(BTextBox tbNotes)
        {
            var fontSize = ApplicationGlobal.UserApplicationSettings.NoteFormFontSize;
            fontSize = System.Math.Max(NoteFormShared.MinFontSize, fontSize);
            fontSize = System.Math.Min(NoteFormShared.MaxFontSize, fontSize);
            
            var originalFont = tbNotes.Font;
            if (originalFont.Size == (float)fontSize)
            {
                return;
            }

            tbNotes.Font = new Font(originalFont.FontFamily, (float)fontSize, originalFont.Style);
        }

        /// <summary>
        /// Handles the form's linkNoteFormFont Clicked event
        /// </summary>
        public static void LinkFontClicked(BTextBox tbNotes)
        {
            // The prompt shows both bounds with two decimals, and Min and Max put the bounds in
            // order for GetValue. Cancel leaves both the setting and the font untouched.
            using (GetValue f = new GetValue(string.Format("Enter a Text Size (Minimum={0}, Maximum = {1}):", new object[]
            {
                NoteFormShared.MinFontSize.ToString("n2"),
                NoteFormShared.MaxFontSize.ToString("n2")
            }), System.Math.Min(NoteFormShared.MinFontSize, NoteFormShared.MaxFontSize), System.Math.Max(NoteFormShared.MinFontSize, NoteFormShared.MaxFontSize)))
            {
                f.Value = ApplicationGlobal.UserApplicationSettings.NoteFormFontSize;
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // The entered value is clamped again before it is stored, so this dialog cannot
                // put the setting out of range.
                double fontSize = f.Value.ToType<double>();
                fontSize = System.Math.Max(NoteFormShared.MinFontSize, fontSize);
                fontSize = System.Math.Min(NoteFormShared.MaxFontSize, fontSize);

                ApplicationGlobal.UserApplicationSettings.NoteFormFontSize = fontSize;
            }

            NoteFormShared.UpdateTextBoxFont(tbNotes);
        }

        /// <summary>
        /// Increase or decrease the font size 
        /// </summary>
        public static void UpdateFontSize(BTextBox tbNotes, bool increase)
        {
            // Steps by ScaleInterval but snaps to the bound on the last step. 19.25 plus 1 is not
            // below 20.25, so the else branch sets 20.25, and at 20.25 nothing changes. Decreasing
            // from 9.25 likewise lands on 8.25.
            if (increase)
            {
                if (ApplicationGlobal.UserApplicationSettings.NoteFormFontSize + NoteFormShared.ScaleInterval < NoteFormShared.MaxFontSize)
                {
                    ApplicationGlobal.UserApplicationSettings.NoteFormFontSize += NoteFormShared.ScaleInterval;
                }
                else if (ApplicationGlobal.UserApplicationSettings.NoteFormFontSize < NoteFormShared.MaxFontSize)
                {
                    ApplicationGlobal.UserApplicationSettings.NoteFormFontSize = NoteFormShared.MaxFontSize;
                }
            }
            else
            {
                if (ApplicationGlobal.UserApplicationSettings.NoteFormFontSize - NoteFormShared.ScaleInterval > NoteFormShared.MinFontSize)
                {
                    ApplicationGlobal.UserApplicationSettings.NoteFormFontSize -= NoteFormShared.ScaleInterval;
                }
                else if (ApplicationGlobal.UserApplicationSettings.NoteFormFontSize > NoteFormShared.MinFontSize)
                {
                    ApplicationGlobal.UserApplicationSettings.NoteFormFontSize = NoteFormShared.MinFontSize;
                }
            }

            NoteFormShared.UpdateTextBoxFont(tbNotes);
        }

        /// <summary>
        /// Shared BRALANORForm.KeyDown handler
        /// </summary>
        public static void KeyDownHandler(KeyEventArgs e, BRALANORForm form, BTextBox tbNotes)
        {
            if (form.EditMode)
            {
                return;
            }

            NoteFormShared.KeyDownHandler(e, tbNotes);
        }

        public static void KeyDownHandler(KeyEventArgs e, BRALANORUserControl control, BTextBox tbNotes)
        {
            // A control that isn't hosted in a BRALANORForm has no edit mode to check, so its keys
            // are still handled.
            if (control.TopLevelBRALANORForm != null && control.TopLevelBRALANORForm.EditMode)
            {
                return;
            }

            NoteFormShared.KeyDownHandler(e, tbNotes);
        }

        private static void KeyDownHandler(KeyEventArgs e, BTextBox tbNotes)
        {
            if (ApplicationGlobal.ApplicationConstants.ScalingEnabled || ApplicationGlobal.ApplicationConstants.TurnOffNoteFormFontOption)
            {
                return;
            }

            // Only Ctrl with the numeric keypad plus or minus keys resizes the font, and setting
            // Handled marks the key as consumed.
            if (e.Control)
            {
                if (e.KeyCode == Keys.Add)
                {
                    NoteFormShared.UpdateFontSize(tbNotes, true);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Subtract)
                {
                    NoteFormShared.UpdateFontSize(tbNotes, false);
                    e.Handled = true;
                }
            }
        }
    }
}
