/*
 * Checks character-set sizes for three flag mixes, a DataContractSerializer round trip of a
 * library exception holding an errno inner exception, and NativeString copy and release on both
 * sides of the 15-char inline limit.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using NativeLayout;
using PasswordGeneratorDotNet;
using Xunit;

public class SecurityTests
{
    [Theory]
    [InlineData(AllowedCharacters.Numbers | AllowedCharacters.Punctuation, 0)]
    [InlineData(AllowedCharacters.Uppercase, 26)]
    [InlineData(AllowedCharacters.Lowercase | AllowedCharacters.Numbers, 29)]
    public void CharacterSetSizeFollowsLettersAndExtras(AllowedCharacters set, int size)
    {
        Assert.Equal(size, PasswordGenerator.GetCharacterSetSize(set));
    }

    [Fact]
    public void LibraryErrorSurvivesSerialization()
    {
        // ErrnoException is passed as a known type so the serializer can write and read the inner
        // exception.
        var serializer = new DataContractSerializer(typeof(PasswordGeneratorLibraryException), new[] { typeof(ErrnoException) });
        var stream = new MemoryStream();
        serializer.WriteObject(stream, new PasswordGeneratorLibraryException("outer", new ErrnoException("inner")));
        stream.Position = 0;
        var error = (PasswordGeneratorLibraryException)serializer.ReadObject(stream);
        Assert.Equal("outer", error.Message);
        Assert.Equal("inner", Assert.IsType<ErrnoException>(error.InnerException).Message);
    }

    /// <summary>
    /// Lengths 0 and 15 fit inline, while 16 is past the limit and takes a heap block.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(15)]
    [InlineData(16)]
    public unsafe void NativeStringCopiesAndReleases(int length)
    {
        NativeString source, copy;
        int* ints = (int*)&source;
        byte* chars = length > 15 ? (byte*)Marshal.AllocHGlobal(length + 1) : (byte*)&source;
        *(byte**)&source = chars;
        // Writes 'a', 'b' and so on, then a terminator; for an inline string this overwrites the
        // pointer stored just before.
        for (int i = 0; i <= length; i++) chars[i] = (byte)(i < length ? 'a' + i : 0);
        ints[4] = length;
        ints[5] = length > 15 ? length : 15;
        NativeString.CopyFrom(&copy, &source);
        int* copyInts = (int*)&copy;
        byte* copied = length > 15 ? *(byte**)&copy : (byte*)&copy;
        Assert.Equal(length, copyInts[4]);
        // A heap string's copy must point to a block of its own, not to the source's.
        Assert.True(length <= 15 || copied != chars);
        Assert.Equal(new ReadOnlySpan<byte>(chars, length + 1), new ReadOnlySpan<byte>(copied, length + 1));
        NativeString.Release(&copy);
        Assert.Equal((0, 15), (copyInts[4], copyInts[5]));
        // Only the copy was released, so the test frees the source's block itself.
        if (length > 15) Marshal.FreeHGlobal((nint)chars);
    }
}
