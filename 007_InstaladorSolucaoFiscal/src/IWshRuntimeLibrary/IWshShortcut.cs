/*
 * COM interop view of a Windows Script Host shortcut object. Each property and method is bound to
 * a dispatch ID, and the runtime routes calls through COM to set a shortcut's description, target
 * and working directory before writing it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    [TypeIdentifier, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), DefaultMember("FullName")]
    [ComImport]
    public interface IWshShortcut
    {
        [DispId(0)]
        string FullName { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1001)]
        string Description { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1001), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Path the shortcut opens when launched.
        /// </summary>
        [DispId(1005)]
        string TargetPath { [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1005), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1007)]
        string WorkingDirectory { [DispId(1007), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1007), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Writes the shortcut with its current property values; changes made through the setters
        /// are not persisted until this runs.
        /// </summary>
        [DispId(0x7d1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
    }
}
