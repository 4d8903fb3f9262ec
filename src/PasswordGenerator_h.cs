/*
 * Declares two exception types, the memory-aid mode enum and the character-class flags that
 * GetCharacterSetSize reads, plus a fixed-size struct whose static helpers work on it through raw
 * pointers. CopyFrom zeroes two ints inside the target, calls Module1.Tidy on it, then calls
 * Module1.Assign from the source. Release calls only Module1.Tidy, passing true.
 */
namespace PasswordGeneratorDotNet
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Serializable]
    public sealed class ErrnoException : Exception
    {
        /// <summary>
        /// This is the serialization constructor, and it is private because the class is sealed.
        /// </summary>
        private ErrnoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        public ErrnoException(string message, Exception exception) : base(message, exception)
        {
        }
        public ErrnoException(string message) : base(message)
        {
        }

        public ErrnoException()
        {
        }
    }

    [Serializable]
    public sealed class PasswordGeneratorLibraryException : Exception
    {
        private PasswordGeneratorLibraryException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        public PasswordGeneratorLibraryException(string message, Exception exception) : base(message, exception)
        {
        }
        public PasswordGeneratorLibraryException(string message) : base(message)
        {
        }

        public PasswordGeneratorLibraryException()
        {
        }
    }

    public enum MemoryAid
    {
        None = 0,
        MnemonicSentence = 1,
        Pronounceable = 2,
        Dictionary = 3,
        WarpedDictionary = 4,
    }

    /// <summary>
    /// Each value is a distinct bit, so values can be combined with | and tested with &amp;, as
    /// GetCharacterSetSize does.
    /// </summary>
    [Flags]
    public enum AllowedCharacters
    {
        Uppercase = 1,
        Lowercase = 2,
        Numbers = 4,
        Punctuation = 8,
    }
}

namespace NativeLayout
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Fixed at 24 bytes; CopyFrom writes ints at offsets 16 and 20, which must stay within it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [UnsafeValueType]
    [NativeCppClass]
    internal struct NativeString
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeString* s, NativeString* t)
        {
            *(int*)((nint)s + 16) = 0;
            *(int*)((nint)s + 20) = 0;
            // Tidy gets false here and true in Release, and Assign then gets 0 and uint.MaxValue
            // as its last two arguments.
            Module1.Tidy(s, false, 0u);
            Module1.Assign(s, t, 0u, uint.MaxValue);
        }
        [SpecialName]
        public static unsafe void Release(NativeString* s)
        {
            Module1.Tidy(s, true, 0u);
        }
    }
}
