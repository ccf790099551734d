using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace CalleDor.LanbeLia.Start.Tests
{
    /// <summary>
    /// Starts the program as its Main does, in a display of its own, and waits for its first window.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsFirstWindow()
        {
            // -displayfd 1 makes Xvfb pick a free display number and write it to standard output
            // once it is ready. Reading that line therefore waits for the server, and parallel
            // runs do not clash.
            using (Process xvfb = Start("Xvfb", "-displayfd 1 -screen 0 1280x800x24", null))
            {
                string display = ":" + xvfb.StandardOutput.ReadLine().Trim();
                // The path is quoted so that a location with spaces stays one argument to mono.
                using (Process program = Start("mono", "\"" + typeof(TemplateProject.Program).Assembly.Location + "\"", display))
                {
                    try
                    {
                        string title = WaitForFirstWindow(display, program, TimeSpan.FromSeconds(90));
                        Assert.True(title != null, program.HasExited ? "the program ended with exit code " + program.ExitCode + " before showing a window" : "no window appeared");
                    }
                    finally
                    {
                        // This runs in finally so that a failed assertion leaves no program or
                        // display server running for later tests.
                        if (!program.HasExited) program.Kill();
                        xvfb.Kill();
                    }
                }
            }
        }

        private static Process Start(string fileName, string arguments, string display)
        {
            // Output is redirected only for Xvfb (display is null), because its first line gets
            // read. The program writes to the test's console.
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = display == null };
            if (display != null)
            {
                info.EnvironmentVariables["DISPLAY"] = display;
                // MONO_IOMAP=all makes Mono match file paths without regard to case and accept
                // backslashes.
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
            }
            return Process.Start(info);
        }

        /// <summary>The title of the first mapped top-level window with a name, or null when none shows in time.</summary>
        private static string WaitForFirstWindow(string display, Process program, TimeSpan timeout)
        {
            IntPtr x = XOpenDisplay(display);
            Assert.NotEqual(IntPtr.Zero, x);
            try
            {
                // Polls every 500 ms. It stops early once the program exits, so a crash does not
                // wait the full timeout.
                for (Stopwatch watch = Stopwatch.StartNew(); watch.Elapsed < timeout && !program.HasExited; Thread.Sleep(500))
                {
                    IntPtr root, parent, children;
                    int count;
                    XQueryTree(x, XDefaultRootWindow(x), out root, out parent, out children, out count);
                    try
                    {
                        for (int i = 0; i < count; i++)
                        {
                            IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                            XWindowAttributes attributes;
                            IntPtr name;
                            // A map_state of 2 is IsViewable: only windows on screen count, and
                            // unnamed windows are skipped.
                            if (XGetWindowAttributes(x, window, out attributes) != 0 && attributes.map_state == 2 && XFetchName(x, window, out name) != 0)
                            {
                                string title = Marshal.PtrToStringAnsi(name);
                                XFree(name);
                                // A window titled "mono" is skipped and polling goes on.
                                if (title != "mono") return title;
                            }
                        }
                    }
                    finally
                    {
                        // XQueryTree allocates the child list, so it is freed on every round, even
                        // when a call throws.
                        if (children != IntPtr.Zero) XFree(children);
                    }
                }
                return null;
            }
            finally
            {
                XCloseDisplay(x);
            }
        }

        /// <summary>
        /// The fields must follow the order of Xlib's XWindowAttributes. C long and pointer fields
        /// are IntPtr so the layout fits 64-bit platforms.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct XWindowAttributes
        {
            public int x, y, width, height, border_width, depth;
            public IntPtr visual, root;
            public int c_class, bit_gravity, win_gravity, backing_store;
            public IntPtr backing_planes, backing_pixel;
            public int save_under;
            public IntPtr colormap;
            public int map_installed, map_state;
            public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
            public int override_redirect;
            public IntPtr screen;
        }

        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11")] private static extern int XGetWindowAttributes(IntPtr display, IntPtr window, out XWindowAttributes attributes);
        [DllImport("libX11")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11")] private static extern int XFree(IntPtr data);
    }
}
