/*
 * Registers Ctrl+PrintScreen as a hot key for a window and raises PrintScreenPressed when it is
 * pressed. EnablePrintScreen registers the key and attaches a NativeWindow subclass to that
 * handle, which calls KeyPass. KeyPass forwards to the event. StopPrintScreenKey undoes both steps
 * using the handle and identifier kept in this instance.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LanbeLia.Dialog.Base
{
    public class RegisterPrintScreen
    {
        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(System.IntPtr wnd, // handle to window
            int id,              // hot key identifier
            MODKEY mode,         // key-modifier options
            Keys vk              // virtual-key code
        );

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(System.IntPtr wnd, // handle to window
              int id               // hot key identifier
        );

        #region Fields
        private System.IntPtr _WindowHandle = System.IntPtr.Zero;
        private MODKEY _ModKey = MODKEY.MOD_CONTROL;
        /// <summary>
        /// Values are Win32 modifier flags and can be OR-ed together; the default MOD_CONTROL makes
        /// the hot key Ctrl+PrintScreen.
        /// </summary>
        public enum MODKEY {
            MOD_ALT = 0x1,
            MOD_CONTROL = 0x2,
            MOD_SHIFT = 0x4,
            MOD_WIN = 0x8
        }


        // Hot key identifier, passed as WParam when the hot key is pressed
        private int _WParam = 10000;
        #endregion

        public void EnablePrintScreen(System.IntPtr windowHandle) {
            _WindowHandle = windowHandle;
            // A zero handle registers nothing and leaves the instance disabled.
            if (_WindowHandle != System.IntPtr.Zero) {
                RegisterHotKey(_WindowHandle, _WParam, _ModKey, Keys.Snapshot);
                try {
                    _PrintScreenKeyWnd._PrintScreenPressed = KeyPass;
                    _PrintScreenKeyWnd._WParam = _WParam;
                    // Subclasses the window so its messages pass through WndProc below; the
                    // callback and identifier are set first so that the first hot-key message is
                    // already handled.
                    _PrintScreenKeyWnd.AssignHandle(_WindowHandle);
                    _Enabled = true;
                }
                catch {
                    StopPrintScreenKey();
                }
            }
        }

        private bool _Enabled = false;

        private class PrintScreenKeyWndProc : NativeWindow
        {
            public PrintScreenPressedDelegate _PrintScreenPressed;
            public int _WParam = 10000;

            protected override void WndProc(ref Message m) {
                // 0x0312 is WM_HOTKEY, and WParam carries the identifier given to RegisterHotKey,
                // so other hot keys on the same window are ignored.
                if (m.Msg == 0x0312) {
                    if (m.WParam.ToInt32() == _WParam) {
                        if (_PrintScreenPressed != null) {
                            _PrintScreenPressed();
                        }
                    }
                }

                // Every message, hot key or not, still reaches the window's normal handling.
                base.WndProc(ref m);
            }
        }

        PrintScreenKeyWndProc _PrintScreenKeyWnd = new PrintScreenKeyWndProc();
        public delegate void PrintScreenPressedDelegate();
        public event PrintScreenPressedDelegate PrintScreenPressed;
        private void KeyPass() {
            if (PrintScreenPressed != null) {
                PrintScreenPressed();
            }
        }

        public void StopPrintScreenKey() {
            // Unregistering and releasing happen only once, while the instance is enabled.
            if (_Enabled) {
                UnregisterHotKey(_WindowHandle, this._WParam);
                _Enabled = false;
                _PrintScreenKeyWnd.ReleaseHandle();
            }
        }

    }
}
