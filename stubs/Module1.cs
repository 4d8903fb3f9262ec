// Stand-in for the C++ runtime's string routines that a mixed-mode build puts into the module
// class. A NativeString keeps its chars inline in bytes 0-15 while its capacity (int at 20) is
// 15, else in a heap block whose pointer is at 0; its size is the int at 16.
using System;
using System.Runtime.InteropServices;
using NativeLayout;

internal static unsafe class Module1
{
    /// <summary>
    /// Frees s's heap block when built is true, keeping its first newsize chars inline, then
    /// sets capacity 15, size newsize and the terminator.
    /// </summary>
    internal static void Tidy(NativeString* s, bool built, uint newsize)
    {
        int* ints = (int*)s;
        if (built && ints[5] > 15)
        {
            byte* block = *(byte**)s;
            Buffer.MemoryCopy(block, s, 16, newsize);
            Marshal.FreeHGlobal((nint)block);
        }
        ints[5] = 15;
        ints[4] = (int)newsize;
        ((byte*)s)[newsize] = 0;
    }

    /// <summary>
    /// Assigns to s, left empty by Tidy, count chars of t from off, cut at t's end; more than 15
    /// go into a new heap block of s's own.
    /// </summary>
    internal static void Assign(NativeString* s, NativeString* t, uint off, uint count)
    {
        int* source = (int*)t;
        uint size = Math.Min(count, (uint)source[4] - off);
        byte* from = (source[5] > 15 ? *(byte**)t : (byte*)t) + off;
        byte* chars = (byte*)s;
        if (size > 15)
        {
            chars = (byte*)Marshal.AllocHGlobal((int)size + 1);
            *(byte**)s = chars;
            ((int*)s)[5] = (int)size;
        }
        Buffer.MemoryCopy(from, chars, size, size);
        chars[size] = 0;
        ((int*)s)[4] = (int)size;
    }
}
