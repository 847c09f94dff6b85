/*
 * Declares the native engine entry points for hardware detection, render scoring and optimal
 * resolution, along with the engine DLL and game executable names.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Benchmark
{
    /// <summary>
    /// Holds an anti-aliasing mode's display name, whether it is supported, and its command-line
    /// text.
    /// </summary>
    struct AntiAliasingInfo
    {
        public string m_name;
        public bool m_supported;
        public string m_commandLine;
    }

    internal static class Bindings
    {
        public const String engineDll = "Dunia.dll";
        public const String gameExe = "farcry2.exe";

        [DllImport(engineDll)]
        public static extern void FCB_Benchmark_SystemDetectionInit();

        [DllImport(engineDll)]
        public static extern void FCB_Benchmark_SystemDetectionShutdown();

        /// <summary>
        /// U1 marshals the return value as a one-byte bool instead of the default four-byte Win32
        /// BOOL.
        /// </summary>
        [DllImport(engineDll)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool FCB_Benchmark_IsD3D10Supported();

        [DllImport(engineDll)]
        public static extern int FCB_Benchmark_GetRenderScore();

        [DllImport(engineDll)]
        public static extern int FCB_Benchmark_GetHwNbCore();

        [DllImport(engineDll)]
        public static extern int FCB_Benchmark_GetMaxTextureWidth();

        [DllImport(engineDll)]
        public static extern int FCB_Benchmark_GetMaxTextureHeight();

        [DllImport(engineDll)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool FCB_Benchmark_GetOptimalResolution(out uint resolutionX, out uint resolutionY);
    }
}
