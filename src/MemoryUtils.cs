/*
 * Static wrappers for the memory figures that the displayers read: device RAM, managed heap size
 * and process private bytes.
 */
using System;
using UnityEngine;

public class MemoryUtils
{
    public static int GetSystemMemory()
    {
        return SystemInfo.systemMemorySize;
    }

    public static long GetGC_TotalMemory()
    {
        // Passing true forces a garbage collection before the heap total is measured.
        return GC.GetTotalMemory(true);
    }

    public static long GetProcessPrivateMemeory()
    {
        using (System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess())
        {
            return currentProcess.PrivateMemorySize64;
        }
    }
}
