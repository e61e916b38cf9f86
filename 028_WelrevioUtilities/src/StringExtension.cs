using System.IO;

namespace Welrevio.Utilities.StringExtension
{
    public static class StringExtension
    {
        /// <summary>
        /// Replaces each character a file name may not hold, and each of the given strings, by the replacement.
        /// </summary>
        public static string SanitizeFileName(this string fileName, string replacement, string[] alsoReplaced)
        {
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(invalid.ToString(), replacement);
            }
            foreach (string text in alsoReplaced ?? new string[0])
            {
                fileName = fileName.Replace(text, replacement);
            }
            return fileName;
        }
    }
}
