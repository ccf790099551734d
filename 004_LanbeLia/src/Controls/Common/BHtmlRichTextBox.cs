using System;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Rich text box that converts line breaks in pasted text to HTML line breaks.
    /// </summary>
    public class BHtmlRichTextBox :  BRichTextBox
    {
        private int selectionStartOnKeyDown;
        private bool isKeyVPressed;

        protected override void WndProc(ref Message m)
        {
            const int wmPaste = 0x302;
            // WM_PASTE covers pastes not made by keystroke. The position is read before base
            // inserts the text.
            if (m.Msg == wmPaste)
            {
                var selectionStart = SelectionStart;  // Remember insert position
                base.WndProc(ref m);
                ChangeClipboardText(selectionStart);
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            // Ctrl+V is handled on key up, whether V or Ctrl is released first.
            var isInsertingViaCtrlV = e.Modifiers == Keys.Control && e.KeyCode == Keys.V  // Press V while holding ctrl
                || e.KeyCode == Keys.ControlKey && isKeyVPressed;  // Release ctrl while holding  V

            if (isInsertingViaCtrlV)
            {
                ChangeClipboardText(selectionStartOnKeyDown);  // Clipboard line break fix
            }

            isKeyVPressed = isKeyVPressed && e.KeyCode != Keys.V;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            selectionStartOnKeyDown = SelectionStart;  // Used to retrieve inserted text position
            isKeyVPressed = isKeyVPressed || e.KeyCode == Keys.V;  // Track V key release
            base.OnKeyDown(e);
        }

        private void ChangeClipboardText(int position)
        {
            // A temporary box reads the clipboard as plain text.
            RichTextBox rtb = new RichTextBox();
            rtb.CreateControl();

            // Paste to a separate control to read the clipboard text
            rtb.Paste();

            string clipboardText = rtb.Text;

            // If it was a paste operation (inserted text directly followed by original text), fix clipboard text
            if (clipboardText.Contains("\n") && Text.Substring(position).StartsWith(clipboardText))
            {
                Select(position, clipboardText.Length);
                SelectedText = clipboardText.Replace("\n", "<br/>\n");
            }
        }
    }
}
