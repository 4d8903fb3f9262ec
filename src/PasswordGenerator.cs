/*
 * Holds fixed length and count limits for password generation as static properties, and computes a
 * character set size from AllowedCharacters flags; the class has no instances.
 */
namespace PasswordGeneratorDotNet
{
    public sealed class PasswordGenerator
    {
        public static string WarpedDictionaryPunctuation => "!@#$^&*()-=\"[{-|:;]</~+%";

        public static int MaximumMemoryAidPasswordLength => 25;

        public static int MinimumMemoryAidPasswordLength => 4;

        internal static int MinimumLength
        {
            get
            {
                return 4;
            }
        }

        internal static int ExtendedSetSize
        {
            get
            {
                return 28;
            }
        }

        internal static int MinimumSeparatorCount
        {
            get
            {
                return 2;
            }
        }

        internal static int LetterCount
        {
            get
            {
                return 26;
            }
        }

        internal static int GetCharacterSetSize(AllowedCharacters s)
        {
            int result = 0;
            // Letters gate the result: Numbers or Punctuation alone give 0, Lowercase alone gives
            // 26, and Uppercase with Numbers gives 29, so the value is always 0, 26 or 29.
            if ((s & (AllowedCharacters.Uppercase | AllowedCharacters.Lowercase)) != 0)
            {
                result = LetterCount;
                if ((s & (AllowedCharacters.Numbers | AllowedCharacters.Punctuation)) != 0)
                {
                    result = 29;
                }
            }
            return result;
        }

        /// <summary>
        /// The private constructor keeps the class static-only.
        /// </summary>
        private PasswordGenerator()
        {
        }
    }
}
