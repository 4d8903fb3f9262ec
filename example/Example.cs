/*
 * Prints each MemoryAid value with its number, the memory-aid password length range and the
 * warped-dictionary punctuation, then throws and catches a library error wrapping an errno error
 * to print both messages.
 */
#:project ../src/Security.csproj
using PasswordGeneratorDotNet;

foreach (MemoryAid aid in Enum.GetValues<MemoryAid>())
{
    Console.WriteLine($"{(int)aid} {aid}");
}
Console.WriteLine($"Memory-aid password length: {PasswordGenerator.MinimumMemoryAidPasswordLength} to {PasswordGenerator.MaximumMemoryAidPasswordLength}");
Console.WriteLine($"Warped-dictionary punctuation: {PasswordGenerator.WarpedDictionaryPunctuation}");
try
{
    throw new PasswordGeneratorLibraryException("Password generation failed", new ErrnoException("errno 12: out of memory"));
}
catch (PasswordGeneratorLibraryException error)
{
    Console.WriteLine($"{error.Message}: {error.InnerException?.Message}");
}
