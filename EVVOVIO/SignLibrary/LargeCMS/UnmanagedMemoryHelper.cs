/*
 * Hands out unmanaged HGlobal blocks and records each pointer, so that one Dispose call frees them
 * all. Callers must not free these pointers themselves or use them after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace EVVOVIO.SignLibrary.LargeCMS {
public class UnmanagedMemoryHelper : IDisposable {
    private readonly List<IntPtr> _allHandles = new List<IntPtr>();

    public IntPtr Marshal_AllocHGlobal(int cb) {
        var pointer = Marshal.AllocHGlobal(cb);
        _allHandles.Add(pointer);

        return pointer;
    }

    public IntPtr Marshal_AllocHGlobal(IntPtr cb) {
        var pointer = Marshal.AllocHGlobal(cb);
        _allHandles.Add(pointer);

        return pointer;
    }


    /// <summary>
    /// Frees every recorded pointer and empties the list.
    /// </summary>
    public void Dispose() {
        foreach (var handle in _allHandles) {
            Marshal.FreeHGlobal(handle);
        }
        // Clearing the list means a second Dispose call frees nothing, instead of freeing the same
        // pointers twice.
        _allHandles.Clear();
    }
}
}
