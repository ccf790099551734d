using System;

using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

using System.Windows.Forms;

using System.Windows.Forms.VisualStyles;


namespace LanbeLia.Tools.Win32
{
    /// <summary>
    /// The SYSTEM_INFO structure contains information about the current computer system. 
    /// This includes the architecture and type of the processor, 
    /// the number of processors in the system, the page size, and other such information.
    /// </summary>
    internal struct SYSTEM_INFO
    {
        /// <summary>
        /// Fields follow the native layout in order; reordering breaks marshalling.
        /// </summary>
        public _PROCESSOR_INFO_UNION uProcessorInfo;
        public uint dwPageSize;
        /// <summary>
        /// These fields are 32-bit uints, so they fit only a 32-bit layout.
        /// </summary>
        public uint lpMinimumApplicationAddress;
        public uint lpMaximumApplicationAddress;
        public uint dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public uint dwProcessorLevel;
        public uint dwProcessorRevision;
    }

    /// <summary>
    /// Explicit layout makes the fields overlap like a native union.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct _PROCESSOR_INFO_UNION
    {
        /// <summary>
        /// The whole 32-bit value shares offset 0 with the architecture word.
        /// </summary>
        [FieldOffset(0)]
        public uint dwOemId;

        [FieldOffset(0)]
        public ushort wProcessorArchitecture;

        /// <summary>
        /// The upper 16 bits of dwOemId.
        /// </summary>
        [FieldOffset(2)]
        public ushort wReserved;
    }

    /// <summary>
    /// Contains information that an application uses to add or delete buttons on a toolbar.
    /// Comp. Platform SDK: Windows User Interface: Controls, Data Structures
    /// </summary>
    internal struct TBBUTTON
    {
        /// <summary>
        /// Button image index. The image list is specified by 
        /// a toolbar's TB_SETIMAGELIST message.
        /// </summary>
        public int iBitmap;

        /// <summary>
        /// ID = Command identifier associated with the button. 
        /// This identifier is the same value as that used 
        /// in the WM_COMMAND message sent by the button 
        /// when the user clicks it.
        /// </summary>
        public int idCommand;

        /// <summary>
        /// Button state flags. For more information, see the following 
        /// description of the member and the TB_ADDBUTTONS message.
        /// One or more of the following values: 
        /// TBSTATE_CHECKED, TBSTATE_ELLIPSES, TBSTATE_ENABLED, TBSTATE_HIDDEN, 
        /// TBSTATE_INDETERMINATE, TBSTATE_MARKED, TBSTATE_PRESSED, TBSTATE_WRAP
        /// </summary>
        public byte fsState;

        /// <summary>
        /// Button style. This member can be one or more of the following values: 
        /// One or more of the following values:
        /// TBSTYLE_BUTTON, TBSTYLE_CHECK, TBSTYLE_CHECKGROUP, 
        /// TBSTYLE_DROPDOWN, TBSTYLE_GROUP, TBSTYLE_NOPREFIX
        /// </summary>
        public byte fsStyle;

        // Padding for alignment.  Must use BYTE for Win64.
        public byte bReserved1;                  
        /// <summary>
        /// The two reserved bytes keep dwData aligned.
        /// </summary>
        public byte bReserved2;                  

        /// <summary>
        /// Application-defined value tied to the button.
        /// </summary>
        public uint dwData;

        /// <summary>
        /// Index of a zero-delimited string or 
        /// address of a null-terminated string.
        /// </summary>
        public IntPtr iString;
    }
}
