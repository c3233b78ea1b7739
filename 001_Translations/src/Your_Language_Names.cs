/*
 * Builds a sorted list of selectable UI languages and loads the translation bytes for whichever
 * one is picked. LanguageProvider's constructor merges a fixed set of embedded languages with any
 * testing files the localization helper reports, then sorts them by display name into
 * LanguageList. GetLanguageResource then looks a code up in that list and reads its data from one
 * of two places. Embedded languages come from gzip-compressed resources, and testing files are
 * read from disk. IsRightToLeft lets callers ask the culture system about text direction without
 * the caller having to catch errors.
 */
using System;
using System.Collections.Generic;

namespace GmailNotifierPro.Translations
{
    /// <summary>
    /// Describes one entry in the language list; an unset string is null and an unset flag is
    /// false.
    /// </summary>
    public class LanguageInfo
    {
        private string englishName;
        private string languageCode;
        private bool isDefault;
        /// <summary>
        /// True marks an entry built from a testing file, which GetLanguageResource then reads from
        /// disk instead of from resources.
        /// </summary>
        private bool isTestFile;
        private string translator;

        public LanguageInfo()
        {
            // default constructor
        }

        public string EnglishName
        {
            get { return this.englishName; }
            set { this.englishName = value; }
        }

        /// <summary>
        /// Mirrors EnglishName and is the sort key used by CompareByDisplayName, so a null
        /// EnglishName would make sorting throw.
        /// </summary>
        public string DisplayName
        {
            get { return this.EnglishName; }
        }

        /// <summary>
        /// Used as the lookup key in GetLanguageResource; testing-file entries carry a ".dotlng"
        /// suffix so they stay distinct from embedded codes such as "fr".
        /// </summary>
        public string LanguageCode
        {
            get { return this.languageCode; }
            set { this.languageCode = value; }
        }

        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        public bool IsTestFile
        {
            get { return this.isTestFile; }
            set { this.isTestFile = value; }
        }

        public string Translator
        {
            get { return this.translator; }
            set { this.translator = value; }
        }
    }

    public class LanguageProvider
    {
        private List<LanguageInfo> languageList;

        /// <summary>
        /// Only the first entry sets IsDefault to true. Each code here must match a resource name
        /// once '-' is replaced by '_', because GetLanguageResource derives the name that way.
        /// </summary>
        private List<LanguageInfo> embeddedLanguages = new List<LanguageInfo>
        {
            // default
            new LanguageInfo {
                EnglishName = "Original English",
                LanguageCode = "en-US",
                IsDefault = true
            },
            
            new LanguageInfo {
                EnglishName = "Armenian (Հայերեն)",  
                LanguageCode = "hy",
                IsDefault = false,
                Translator = "Anna Lindqvist"
            },
            
            new LanguageInfo {
                EnglishName = "Arabic (عربية)",
                LanguageCode = "ar",
                IsDefault = false,
                Translator = "Karim Saleh"
            },
            
            new LanguageInfo {
                EnglishName = "Bulgarian (български)",
                LanguageCode = "bg",
                IsDefault = false,
                Translator = "Petar Ivanov"
            },
            
            new LanguageInfo {
                EnglishName = "Catalan (Català)",
                LanguageCode = "ca",
                IsDefault = false,
                Translator = "Laura Puig"
            },
            
            new LanguageInfo {
                EnglishName = "Chinese (Hong Kong) (中文; 香港)",
                LanguageCode = "zh-HK",
                IsDefault = false,
                Translator = "Chen Li"
            },
            
            new LanguageInfo {
                EnglishName = "Chinese (Simplified) (简体中文)",
                LanguageCode = "zh-Hans",
                IsDefault = false,
                Translator = "Wei Zhang"
            },
            
            new LanguageInfo {
                EnglishName = "Chinese (Traditional) (繁體中文)",
                LanguageCode = "zh-Hant",
                IsDefault = false,
                Translator = "Mei Lin"
            },
            
            new LanguageInfo {
                EnglishName = "Dutch (Nederlands)",
                LanguageCode = "nl",
                IsDefault = false,
                Translator = "Jan de Vries"
            },
            
            new LanguageInfo {
                EnglishName = "Esperanto (Esperanto)",
                LanguageCode = "eo",
                IsDefault = false,
                Translator = "Pierre Martin"
            },
            
            new LanguageInfo {
                EnglishName = "French (Français)",
                LanguageCode = "fr",
                IsDefault = false,
                Translator = "Pierre Martin"
            },
            
            new LanguageInfo {
                EnglishName = "German (Deutsch)",
                LanguageCode = "de",
                IsDefault = false,
                Translator = "Hans Becker"
            },
            
            new LanguageInfo {
                EnglishName = "Hungarian (Magyar)",
                LanguageCode = "hu",
                IsDefault = false,
                Translator = "Zoltan Nagy"
            },
            
            new LanguageInfo {
                EnglishName = "Italian (Italiano)",
                LanguageCode = "it",
                IsDefault = false,
                Translator = "Marco Rossi"
            },
            
            new LanguageInfo {
                EnglishName = "Japanese (日本語)",
                LanguageCode = "ja",
                IsDefault = false,
                Translator = "Kenji Sato"
            },
            
            new LanguageInfo {
                EnglishName = "Korean (한국어)",
                LanguageCode = "ko",
                IsDefault = false,
                Translator = "Minho Park"
            },
            
            new LanguageInfo {
                EnglishName = "Malay (Bahasa Melayu)",
                LanguageCode = "ms",
                IsDefault = false,
                Translator = "Aisyah Rahman"
            },
            
            new LanguageInfo {
                EnglishName = "Persian (فارسی)",
                LanguageCode = "fa",
                IsDefault = false,
                Translator = "Reza Ahmadi"
            },
            
            new LanguageInfo {
                EnglishName = "Polish (Polski)",
                LanguageCode = "pl",
                IsDefault = false,
                Translator = "Piotr Nowak"
            },
            
            new LanguageInfo {
                EnglishName = "Portuguese (Português do Brasil)",
                LanguageCode = "pt-BR",
                IsDefault = false,
                Translator = "João Silva"
            },
            
            new LanguageInfo {
                EnglishName = "Portuguese (Português)",
                LanguageCode = "pt-PT",
                IsDefault = false,
                Translator = "Rui Costa"
            },
            
            new LanguageInfo {
                EnglishName = "Russian (Русский)",
                LanguageCode = "ru",
                IsDefault = false,
                Translator = "Ivan Petrov"
            },
            
            new LanguageInfo {
                EnglishName = "Spanish (México) (Español de México)",
                LanguageCode = "es-MX",
                IsDefault = false,
                Translator = "Luis Hernández"
            },
            
            new LanguageInfo {
                EnglishName = "Spanish (España) (Español)",
                LanguageCode = "es",
                IsDefault = false,
                Translator = "Pablo Ortega"
            }
        };

        public LanguageProvider()
        {
            // Fills the list once per instance; later additions to the testing files are not
            // picked up unless a new provider is created or LanguageList is reassigned.
            LanguageList = this.InitializeLanguageProvider();
        }

        public List<LanguageInfo> LanguageList
        {
            get { return this.languageList; }
            set { this.languageList = value; }
        }

        /// <summary>
        /// Returns a new list, but it holds the same LanguageInfo objects as embeddedLanguages, so
        /// changing an entry through LanguageList also changes the embedded entry.
        /// </summary>
        private List<LanguageInfo> InitializeLanguageProvider()
        {
            // add embedded languages
            List<LanguageInfo> languages = new List<LanguageInfo>();
            languages.AddRange(this.embeddedLanguages);

            // An exception here keeps whatever testing entries were added before it, skips the
            // rest, and still leaves the embedded languages in place.
            try
            {
                // add testing values
                string[] testFiles = BelroRia.LocalizationHelper.GetDotLanguageFiles();
                if (testFiles != null && testFiles.Length > 0)
                {
                    foreach (string testFile in testFiles)
                    {
                        // Strips two extensions to get the bare name, for example
                        // "Test.GMN.language" becomes "Test.GMN" and then "Test".
                        string fileName = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileNameWithoutExtension(testFile));
                        // With the name "Test", this yields the code "Test.dotlng", which
                        // GetLanguageResource turns back into "Test.GMN.language".
                        languages.Add(
                            new LanguageInfo
                            {
                                EnglishName = "Language Testing File: " + fileName + ".GMN.language",
                                LanguageCode = fileName + ".dotlng",
                                IsDefault = false, IsTestFile = true
                            }
                        );
                    }
                }
            }
            catch (Exception)
            {
                // custom file failed, ignore
            }

            // Sorting is by display name, so the default entry is not forced to the top, and
            // testing entries fall among the names starting with "Language".
            languages.Sort(LanguageProvider.CompareByDisplayName);

            return languages;
        }

        /// <summary>
        /// Returns null when the code is not in LanguageList or when loading fails, so callers must
        /// check for null rather than catch exceptions.
        /// </summary>
        public byte[] GetLanguageResource(string languageCode, string startupPath)
        {
            byte[] resource = null;

            try
            {
                // Find returns the first match, so if two entries share a code, only the earlier
                // one after sorting is used.
                LanguageInfo language = LanguageList.Find(li => li.LanguageCode == languageCode);
                if (language != null)
                {
                    if (language.IsTestFile == false)
                    {
                        BelroRia.GZipManager gzipManager = new BelroRia.GZipManager();

                        // Resource names use underscores, for example "zh-Hans" looks up "zh_Hans"
                        // and "en-US" looks up "en_US".
                        string resourceName = languageCode.Replace('-', '_');
                        // A missing resource makes GetObject return null, and the failure that
                        // follows in the cast or the decompression is swallowed by the catch
                        // below, leaving resource null.
                        resource = gzipManager.DecompressBytes((byte[])ResourceStrings.ResourceManager.GetObject(resourceName));
                    }
                    else
                    {
                        // Rebuilds the file name from the code and looks for it under startupPath,
                        // for example "Test.dotlng" becomes "Test.GMN.language" in that folder.
                        resource = System.IO.File.ReadAllBytes(System.IO.Path.Combine(startupPath, language.LanguageCode.Replace(".dotlng", string.Empty) + ".GMN.language"));
                    }
                }

            }
            catch (Exception)
            {
                // invalid data checksum or object missing from resource
                // we just ignore the failure and do not return the resource
            }

            return resource;
        }

        /// <summary>
        /// Asks CultureInfo for the direction, for example "ar" and "fa" report true and "de"
        /// reports false.
        /// </summary>
        public static bool IsRightToLeft(string languageCode)
        {
            try
            {
                return new System.Globalization.CultureInfo(languageCode).TextInfo.IsRightToLeft;
            }
            catch (Exception)
            {
                // testing files and unknown codes read left to right
                return false;
            }
        }

        /// <summary>
        /// Uses string.CompareTo, which compares by the current culture, so the order of the
        /// non-Latin parts of the names can differ between systems.
        /// </summary>
        private static int CompareByDisplayName(LanguageInfo lng1, LanguageInfo lng2)
        {
            return lng1.DisplayName.CompareTo(lng2.DisplayName);
        }

    }
}
