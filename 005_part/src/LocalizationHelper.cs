using System;
using System.IO;

namespace BelroRia
{
    public static class LocalizationHelper
    {
        /// <summary>The language testing files (*.GMN.language) beside the program.</summary>
        public static string[] GetDotLanguageFiles()
        {
            return Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.GMN.language");
        }
    }
}
