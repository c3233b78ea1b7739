/*
 * Loads one language's translation project and serves translated text to the rest of the program.
 * LoadLanguage reads an XML resource project, either from a file next to the executable or from
 * the language provider, and fills three static dictionaries. Translate, TranslateByKey and
 * TranslateClean read those dictionaries and fall back to English or to a caller default when
 * nothing matches. ApplyRtlOrder and ReverseTokens reorder words for right-to-left languages, and
 * ApplyControlTranslations pushes per-type translations onto the named controls of a given form or
 * panel. Everything is static shared state, so LoadLanguage must run before any lookup gives
 * translated results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BelroRia;
using GmailNotifierPro.Translations;
using GmailNotifierPro.Properties;
using System.Reflection;

/// <summary>
/// Static-only holder of the current translation state; nothing is ever instantiated, and every
/// public member reads or replaces the static fields below.
/// </summary>
internal sealed class ResourceLocalizer
{
    /// <summary>
    /// Deserialized project for the current language; it stays null until a load succeeds, and
    /// ApplyControlTranslations, Translate and TranslateByKey all check it before reading the
    /// dictionaries.
    /// </summary>
    private static ResourceProject _resourceProject = null;
    /// <summary>
    /// Three states: null means no load has looked for the override file yet, and IsOverrideLoaded
    /// reports null as false.
    /// </summary>
    private static bool? isPortable;
    /// <summary>
    /// Taken from the application context at the start of each LoadLanguage call; Translate uses it
    /// only when it is non-null.
    /// </summary>
    private static BrandingManager brandingManager = null;

    // Dictionary used to cache string table translations
    private static Dictionary<string, string> _dictMessage;

    // Dictionary used to store mapping between LStrings values and LStrings property names
    private static Dictionary<string, string> _dictMapping;

    // Dictionary used to store previousEnglish resources
    private static Dictionary<string, string> _dictPrevResources;

    /// <summary>
    /// Reports whether the language file beside the executable is in use; an unset flag counts as
    /// false.
    /// </summary>
    public static bool IsOverrideLoaded()
    {
        return isPortable ?? false;
    }

    /// <summary>
    /// Also set by LoadLanguage when it finds the override file; LoadLanguage itself never sets it
    /// back to false, so a true value lasts across later loads unless a caller resets it here.
    /// </summary>
    public static void SetOverrideLoaded(bool newValue)
    {
        isPortable = newValue;
    }

    /// <summary>
    /// Rebuilds every dictionary from scratch for langCode; on an early return the dictionaries
    /// stay empty, so lookups fall back to English or defaults. Any exception thrown along the way
    /// is logged by the outer catch and leaves the dictionaries holding whatever had been added
    /// before the throw.
    /// </summary>
    public static void LoadLanguage(string langCode)
    {
        string location = langCode;
        // Refreshed on every load so Translate's branding replacement uses the branding manager
        // the context holds at that moment.
        brandingManager = MainApplicationContext.GetInstance().GetUsageTracker();
        // Fresh instances, not Clear calls: after this point any lookup sees empty maps until the
        // steps below fill them, even when the method returns early.
        _dictMessage = new Dictionary<string, string>();
        _dictMapping = new Dictionary<string, string>();
        _dictPrevResources = new Dictionary<string, string>();
        try
        {
            // The override file is looked for in the executable's folder, under a fixed decoded
            // file name.
            string portableLanguagePath = Path.Combine(AppHelpers.GetExecutableDirectory(), StringDecoder.Decode(-870390674));
            // Finding the file only ever sets the flag to true; a missing file leaves an earlier
            // true value in place.
            if (File.Exists(portableLanguagePath)) SetOverrideLoaded(true);
            // For the decoded default language code, with no override file, nothing is loaded;
            // _resourceProject is not cleared here, but the dictionaries were just emptied, so
            // Translate still returns the English text.
            if (location.Equals(StringDecoder.Decode(-870390653)) && (!IsOverrideLoaded())) return;
            LanguageProvider lp = new LanguageProvider();
            // Exact, case-sensitive match on the language code; a code the provider does not list
            // yields null.
            LanguageInfo li = lp.LanguageList.Find(item => item.LanguageCode.Equals(location));
            // An unknown code resets the saved configuration to the same default code tested
            // above, so IsRightToLeft and later loads see that default rather than the unknown
            // code.
            if (li == null)
            {
                GmailNotifierPro.GNconfig.Data.LanguageCode = StringDecoder.Decode(-870390653);
                return;
            }
            // When the override flag is set, the override file wins over the provider's resource,
            // even when langCode names some other language.
            byte[] resourceFile;
            if (IsOverrideLoaded())
            {
                resourceFile = File.ReadAllBytes(portableLanguagePath);
            }
            else
            {
                // The provider resolves the resource from the language code and the application
                // base folder; a null result is handled on the next line.
                resourceFile = lp.GetLanguageResource(location, AppDomain.CurrentDomain.BaseDirectory);
            }
            // No resource means _resourceProject keeps the value from any earlier load while the
            // dictionaries stay empty.
            if (resourceFile == null) return;
            using (MemoryStream ms = new MemoryStream(resourceFile))
            {
                // The bytes must be XML that XmlSerializer can map onto ResourceProject.
                XmlSerializer s = new XmlSerializer(typeof(ResourceProject));
                using (XmlTextReader xread = new XmlTextReader(ms))
                {
                    // A null resolver keeps the reader from fetching any external DTD or entity
                    // the XML might reference.
                    xread.XmlResolver = null;
                    try
                    {
                        // If deserialization throws, the assignment never happens and
                        // _resourceProject keeps its previous value, which the loops below then
                        // read; when that value is null, the first loop throws and the outer catch
                        // logs it.
                        _resourceProject = (ResourceProject)s.Deserialize(xread);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex, true);
                    }
                }
            }

            // Initialize StringTables dictionary
            foreach (ResourceFile resourceFileItem in _resourceProject.ResourceFileList)
            {
                // Only the first resource file flagged as a string table is read, because of the
                // break below; a second string table would be ignored.
                if (resourceFileItem.IsStringTable)
                {
                    foreach (ResourceString resourceStringItem in resourceFileItem.ResourceStringList)
                    {
                        // Maps property name to translation; a duplicate property name makes Add
                        // throw, the outer catch logs it, and the mapping and previous-English
                        // steps below never run.
                        _dictMessage.Add(resourceStringItem.PropertyName, resourceStringItem.Translation);
                    }
                    // Stops after the first string table so the later loops build on exactly one
                    // table.
                    break;
                }
            }

            // Initialize mapping between Properties.LStrings values and Properties.LStrings property names
            PropertyInfo[] props = typeof(GmailNotifierPro.Properties.LStrings).GetProperties(BindingFlags.Static | BindingFlags.NonPublic);
            // Reflection over the static non-public properties of LStrings builds a reverse map,
            // English value to property name, which Translate needs because callers pass the
            // English text rather than the property name.
            foreach (PropertyInfo p in props)
            {
                // GetValue with null targets the static property; a property whose value is not a
                // string gives null and is skipped.
                string v = p.GetValue(null, null) as string;
                // When two properties share the same English text, the first one returned by
                // reflection keeps the slot, so both translate through that one property's entry.
                if (v != null && !_dictMapping.ContainsKey(v)) _dictMapping.Add(v, p.Name);
            }

            // Initialize _dictPrevResources
            _dictPrevResources.Clear();
            // Collects PreviousEnglish text from every non-string-table file, so strings that no
            // longer match current LStrings values can still translate by their earlier English
            // wording.
            foreach (ResourceFile resourceFileItem in _resourceProject.ResourceFileList)
            {
                // String tables are skipped here; they were already handled through the
                // property-name route above.
                if (resourceFileItem.IsStringTable) continue;
                foreach (ResourceString resourceStringItem in resourceFileItem.ResourceStringList)
                {
                    // Entries with no earlier English text cannot serve as lookup keys.
                    if (String.IsNullOrEmpty(resourceStringItem.PreviousEnglish)) continue;
                    // First occurrence wins: a PreviousEnglish value seen in an earlier file or
                    // entry keeps that entry's translation.
                    if (_dictPrevResources.ContainsKey(resourceStringItem.PreviousEnglish)) continue; // Key already in collection
                    _dictPrevResources.Add(resourceStringItem.PreviousEnglish, resourceStringItem.Translation);
                }
            }
        }
        catch (Exception ex)
        {
            // Everything in the load is caught here, so a broken language resource never stops
            // startup; the program carries on with partly filled or empty dictionaries.
            Logger.LogException(ex, true);
        }
    }
    /// <summary>
    /// Returns translation for the specified English text
    /// </summary>
    /// <param name="englishText"></param>
    /// <returns></returns>
    public static string TranslateClean(string englishText)
    {
        // Same lookup as Translate, always without right-to-left reordering.
        string retVal = Translate(englishText, false);
        // Strips every occurrence of a fixed decoded substring from the result; the null-or-empty
        // check is there because Replace cannot run on null.
        if (!String.IsNullOrEmpty(retVal)) retVal = retVal.Replace(StringDecoder.Decode(-870389226), string.Empty);
        return retVal;
    }

    /// <summary>
    /// Returns translation for the specifed string array
    /// </summary>
    /// <param name="stringArray">Input string array</param>
    public static string JoinTranslated(string[] stringArray)
    {
        // Returns an empty string for an empty array.
        string retStr = String.Empty;
        // Despite the name, no element is translated here; the elements are only joined, and in a
        // right-to-left language the order is reversed.
        if (IsRightToLeft())
        {
            // Each element goes to the front of what has been built so far. For ["a","b","c"] with
            // separator S: "a", then "b"+S+"a", then "c"+S+"b"+S+"a".
            foreach (string str in stringArray)
            {
                // The separator is put in front only once something is already there, so the
                // result has no leading or trailing separator.
                if (retStr.Length > 0) retStr = StringDecoder.Decode(-870390648) + retStr;
                retStr = str + retStr;
            }
        }
        else
        {
            // Left-to-right languages keep the array order with the same separator between
            // elements.
            retStr = String.Join(StringDecoder.Decode(-870390648), stringArray);
        }
        return retStr;
    }

    /// <summary>
    /// Returns translation of the specified string table entry
    /// </summary>
    /// <param name="englishText"></param>
    /// <param name="RtoL"></param>
    /// <returns></returns>
    public static string Translate(string englishText, bool RtoL)
    {
        // Lookup order: the LStrings route via _dictMapping and _dictMessage first, then the
        // PreviousEnglish map, then the input itself.
        string retVal = null;

        // Try and find LStrings translation
        if (_resourceProject != null)
        {
            // Any exception in this step is swallowed, and the method falls through to the
            // PreviousEnglish map and then to the English text.
            try
            {
                // Find Properties.LStrings property name
                string propName = null;
                // Two lookups are needed: the English text gives the LStrings property name, and
                // only that name is a key in _dictMessage.
                if (_dictMapping.ContainsKey(englishText))
                {
                    propName = _dictMapping[englishText];
                }

                // Find translation
                if (propName != null && _dictMessage.ContainsKey(propName))
                {
                    // A translation that is present but empty is still returned as is, since only
                    // null triggers the later fallbacks.
                    retVal = _dictMessage[propName];
                }
            }
            catch (Exception) { }
        }

        // Try and find translation from the _dictPrevResources
        if (retVal == null && _dictPrevResources != null && _dictPrevResources.ContainsKey(englishText))
        {
            // This fallback still runs after a failed load has left _resourceProject null,
            // provided LoadLanguage has created this map.
            retVal = _dictPrevResources[englishText];
        }

        // If translation wasn't find, use original English text
        if (retVal == null)
        {
            // An untranslated string is never reordered, so RtoL affects only text that came from
            // the resource project.
            retVal = englishText;
        }
        else if (RtoL)
        {
            // Reordering still does nothing unless the configured language is right-to-left; see
            // ApplyRtlOrder.
            retVal = ApplyRtlOrder(retVal);
        }

        // Branding applies to translated and English text alike.
        if (brandingManager != null && brandingManager.IsBrandingEnabled())
        {
            // Every occurrence of a fixed decoded token is replaced with the branded application
            // name.
            retVal = retVal.Replace(StringDecoder.Decode(-870389557), BrandingManager.GetAppName());
        }

        // Null comes back as empty only when the input was null and nothing above replaced it.
        return retVal ?? String.Empty;
    }
    /// <summary>
    /// Returns the translation of the given key. Uses the English value if translation is not found.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <param name="RtoL"></param>
    public static string TranslateByKey(string key, string defaultValue, bool RtoL)
    {
        // Unlike Translate, the key is looked up directly in _dictMessage, so callers pass an
        // LStrings property name rather than English text, and the PreviousEnglish map and
        // branding are not used.
        string retVal = null;
        
        // Try and find translation from the _dictiMessage dictionary
        if (_resourceProject != null)
        {
            // The _resourceProject guard also covers a program that has never called LoadLanguage,
            // when _dictMessage is still null.
            if (_dictMessage.ContainsKey(key))
            {
                retVal = _dictMessage[key];
            }
        }                    

        // The caller's default is used as given, so a null default gives an empty string at the
        // end.
        if (retVal == null)
        {
            retVal = defaultValue;
        }
        else if (RtoL)
        {
            // As in Translate, the default value is never reordered.
            retVal = ApplyRtlOrder(retVal);
        }

        // Guarantees a non-null result for callers that pass a null default.
        return retVal ?? String.Empty;
    }

    private static bool IsRightToLeft()
    {
        // Reads the saved configuration's language code, not the code most recently passed to
        // LoadLanguage; missing configuration counts as left-to-right.
        return GmailNotifierPro.GNconfig.Data != null && LanguageProvider.IsRightToLeft(GmailNotifierPro.GNconfig.Data.LanguageCode);
    }


    /// <summary>
    /// Returns the input unchanged for null, empty or left-to-right text; otherwise each line keeps
    /// its place while the words inside it are reversed.
    /// </summary>
    public static string ApplyRtlOrder(string text)
    {
        if (String.IsNullOrEmpty(text)) return text;
        // The check is made here, so callers may pass RtoL true for any language.
        if (IsRightToLeft())
        {
            // Pre-sized to the input length because reordering only moves segments around.
            StringBuilder sbRet = new StringBuilder(text.Length);
            try
            {
                // Lines are split on a fixed decoded separator and StringSplitOptions.None, so
                // empty lines survive and the line count is preserved.
                string[] lineArray = text.Split(new string[] { StringDecoder.Decode(-870390608) }, StringSplitOptions.None);
                for (int i = 0; i < lineArray.Length; i++)
                {
                    string s = lineArray[i];
                    // The separator goes back between lines, never after the last, keeping line
                    // breaks in their original places.
                    if (i > 0) sbRet.Append(StringDecoder.Decode(-870390608));
                    // Each line is reordered on its own, so words never move from one line to
                    // another.
                    sbRet.Append(ReverseTokens(s));
                }
            }
            catch (Exception ex)
            {
                // If reordering throws, the lines built so far are still returned, not the
                // original text.
                Logger.LogException(ex, true);
            }
            return sbRet.ToString();
        }
        return text;
    }

    /// <summary>
    /// Reverses the space-separated words of one line; words that contain both of two decoded
    /// markers are also rebuilt segment by segment, and all other words are copied unchanged.
    /// </summary>
    private static string ReverseTokens(string tokens)
    {
        StringBuilder sbRet = new StringBuilder(tokens.Length);

        // Splitting on a single space keeps empty entries, so runs of spaces are kept as empty
        // words.
        string[] tokenArray = tokens.Split(' ');
        // Walking the array from its end gives reversed word order; for "one two three" the words
        // come out as three, two, one.
        for (int i = tokenArray.Length - 1; i >= 0; i--)
        {
            string token = tokenArray[i];
            // Only words holding both decoded markers are rebuilt; a word with only one of them
            // passes through unchanged.
            if (token.Contains(StringDecoder.Decode(-870390596)) && token.Contains(StringDecoder.Decode(-870390620)))
            {
                string revToken = String.Empty;
                // revToken grows by prepending, so each segment found lands in front of the
                // earlier ones and the segment order inside the word is reversed.
                for(int j = 0; j < token.Length; j++)
                {
                    // A '<' followed by '/' starts a closing tag; the check j + 1 < Length keeps
                    // token[j+1] inside the string.
                    if(j + 1 < token.Length && token[j] == '<' && token[j+1] == '/')
                    {
                        //Found end of superscript
                        int index = token.IndexOf('>', j);
                        // IndexOf starts at j, so a found '>' is always past the '<'; when none is
                        // found, nothing is added, j is unchanged, and the scan moves on one
                        // character.
                        if(index > 0)
                        {
                            // Takes the text between "</" and '>' without the delimiters, e.g. for
                            // "</b>" at j = 0 with '>' at 3 it takes Substring(2, 1).
                            string super = token.Substring(j + 2 , index - j - 2);
                            // A closing tag is rewritten with one decoded prefix and the common
                            // decoded suffix. With prefix P, prefix Q and suffix C, a word made of
                            // text T1, tag <A>, text T2 and tag </A> builds up as T1, then
                            // Q+A+C+T1, then T2+Q+A+C+T1, then P+A+C+T2+Q+A+C+T1.
                            revToken = StringDecoder.Decode(-870390596) + super + StringDecoder.Decode(-870390620) + revToken;
                            // Jumps to the '>', and the loop's increment moves past it so the tag
                            // is not read again.
                            j = index;
                        }
                    }
                    else if(token[j] == '<')
                    {
                        // A '<' not followed by '/' starts an opening tag; the same '>' search and
                        // no-match handling as above apply.
                        int index = token.IndexOf('>', j);
                        if(index > 0)
                        {
                            string super = token.Substring(j + 1 , index - j - 1);
                            // An opening tag is rewritten with a different decoded prefix than a
                            // closing tag, so the two kinds of tag swap their forms as their order
                            // is reversed.
                            revToken = StringDecoder.Decode(-870390612) + super + StringDecoder.Decode(-870390620) + revToken;
                            j = index;
                        }                            
                    }
                    else
                    {
                        // A plain-text run reaches up to the next '<', or to the end of the word
                        // when there is none.
                        int index = token.IndexOf('<', j);
                        if (index == -1) index = token.Length;
                        // Since token[j] is not '<' here, index is greater than j, so the run is
                        // never empty.
                        revToken = token.Substring(j, index - j) + revToken;
                        // index - 1 plus the loop increment resumes the scan at the next '<', or
                        // ends it at the word's end.
                        j = index - 1;
                    }
                }
                // Only the rebuilt words are replaced; other words pass on as they are.
                token = revToken;
            }
            sbRet.Append(token);
            // Words are rejoined with the same decoded separator JoinTranslated uses, not a
            // literal space, and none follows the last word.
            if (i != 0) sbRet.Append(StringDecoder.Decode(-870390648));
        }
        return sbRet.ToString();
    }
    /// <summary>
    /// Makes DotNetBar message boxes use this program's own OK, Cancel, Yes and No captions instead
    /// of the system's; call it after LoadLanguage so Translate has the loaded language, or the
    /// captions stay in English.
    /// </summary>
    public static void InitializeMessageBoxLocalization()
    {
        // Style MessageBox buttons
        MessageBoxEx.UseSystemLocalizedString = false;
        // Captions are translated once, here; a later LoadLanguage does not change them unless
        // this method runs again.
        Dictionary<string, string> locDict = new Dictionary<string, string>();
        locDict.Add(LocalizationKeys.MessageBoxOkButton, Translate(LStrings.OkBtn, false));
        locDict.Add(LocalizationKeys.MessageBoxCancelButton, Translate(LStrings.CancelBtn, false));
        locDict.Add(LocalizationKeys.MessageBoxYesButton, Translate(LStrings.YesBtn, false));
        locDict.Add(LocalizationKeys.MessageBoxNoButton, Translate(LStrings.NoBtn, false));
        // The dictionary is assigned before the handler is attached, so the handler never runs
        // while localizationDict is still null.
        localizationDict = locDict;
        // From here on, DotNetBar asks this handler for each localizable string key.
        LocalizationKeys.LocalizeString += new DotNetBarManager.LocalizeStringEventHandler(LocalizationKeys_LocalizeString);
    }

    // Dictionary used to store localization keys
    private static Dictionary<string, string> localizationDict = null;

    /// <summary>
    /// Answers only the four message box keys filled in above; for any other key the event
    /// arguments are left unchanged.
    /// </summary>
    private static void LocalizationKeys_LocalizeString(object sender, LocalizeEventArgs e)
    {
        // Only a key found here is marked Handled, which tells DotNetBar to use the supplied
        // value.
        if (localizationDict.ContainsKey(e.Key))
        {
            e.LocalizedValue = localizationDict[e.Key];
            e.Handled = true;
        }
    }

    /// <summary>
    /// Styles the specified form translating all text inside form.
    /// </summary>
    /// <param name="form">Form to style</param>
    public static void ApplyControlTranslations(object form)
    {
        // Nothing is done before the program reports that it has started.
        if (!Program.IsStarted())
            return;

        // Without a loaded project the controls keep their designer text; this is also the state
        // after a default-language load when no project was ever loaded.
        if (_resourceProject == null)
            return;

        // Reused by every block below; each block overwrites it with its own type's resource file
        // before reading from it.
        ResourceFile resourceFile = null;
        string translation;

        // AttachmentList
        AttachmentList attachmentList = form as AttachmentList;
        // The type checks are separate ifs with no else, so every check runs for each call, and an
        // object matching more than one type would be handled by each matching block.
        if (attachmentList != null)
        {
            // Resource files are found by a decoded type name, one per supported form or panel
            // type.
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390571));
        }

        // AccountEditControl
        AccountEditControl accountEditControl = form as AccountEditControl;
        if (accountEditControl != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390543));
        }

        // NotifierForm
        NotifierForm notifierForm = form as NotifierForm;
        if (notifierForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390505));
        }

        // AttachmentsForm
        AttachmentsForm attachmentsForm = form as AttachmentsForm;
        if (attachmentsForm != null)
        {
            // A missing resource file for the type skips the whole block, leaving every control in
            // it untouched.
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390520))) != null)
            {
                // Each control is set only when GetTranslation returns non-null, so entries
                // missing from the language file keep the existing text.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390467))) != null) attachmentsForm.saveButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390442))) != null) attachmentsForm.saveAllButton.Text = translation;
                // The same decoded key is used for the form's own caption across many types; each
                // type's own resource file has its own entry under it.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) attachmentsForm.Text = translation;
            }
        }

        // NotificationPopup
        NotificationPopup notificationPopup = form as NotificationPopup;
        if (notificationPopup != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390409))) != null)
            {
                // The popup's title and both menu items are translated from the popup's own
                // resource file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390423))) != null) notificationPopup.titleLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390397))) != null) notificationPopup.firstMenuItem.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390342))) != null) notificationPopup.secondMenuItem.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) notificationPopup.Text = translation;
            }
        }

        // FlyoutForm
        FlyoutForm flyoutForm = form as FlyoutForm;
        if (flyoutForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390314));
        }

        // EmbeddedHelp
        EmbeddedHelp embeddedHelp = form as EmbeddedHelp;
        if (embeddedHelp != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870390329))) != null)
            {
                // Only the two navigation items are translated in this block.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390282))) != null) embeddedHelp.firstNavItem.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390299))) != null) embeddedHelp.secondNavItem.Text = translation;
            }
        }

        // MainForm
        MainForm mainForm = form as MainForm;
        if (mainForm != null)
        {
            // The main window translates its buttons, ribbon tab, list columns and sync label,
            // each from its own entry.
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385121))) != null)
            {
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385137))) != null) mainForm.closeButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385110))) != null) mainForm.openMailButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385060))) != null) mainForm.syncButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385033))) != null) mainForm.helpButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385008))) != null) mainForm.optionsButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385017))) != null) mainForm.mainRibbonTab.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384971))) != null) mainForm.fromColumn.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384984))) != null) mainForm.subjectColumn.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384958))) != null) mainForm.whenColumn.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384911))) != null) mainForm.syncLabel.Text = translation;
            }
        }

        // AlertSettingsPanel
        AlertSettingsPanel alertSettingsPanel = form as AlertSettingsPanel;
        if (alertSettingsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870384916))) != null)
            {
                // Buttons here get their Tooltip rather than their Text, since these buttons are
                // translated by their tooltip.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384868))) != null) alertSettingsPanel.playButton.Tooltip = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384841))) != null) alertSettingsPanel.stopButton.Tooltip = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384855))) != null) alertSettingsPanel.alertLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384804))) != null) alertSettingsPanel.soundLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384781))) != null) alertSettingsPanel.volumeLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384794))) != null) alertSettingsPanel.repeatLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384743))) != null) alertSettingsPanel.browseButton.Tooltip = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384717))) != null) alertSettingsPanel.resetButton.Tooltip = translation;
            }
        }

        // ReminderForm
        ReminderForm reminderForm = form as ReminderForm;
        if (reminderForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870384731))) != null)
            {
                // The snooze button gets a tooltip, while the header and dismiss buttons get
                // visible text.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384680))) != null) reminderForm.SnoozeButton.Tooltip = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384656))) != null) reminderForm.HeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384665))) != null) reminderForm.DismissSelectedButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385639))) != null) reminderForm.DismissAllButton.Text = translation;
            }
        }

        // FacebookLoginForm
        FacebookLoginForm facebookLoginForm = form as FacebookLoginForm;
        if (facebookLoginForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385610));
        }

        // LoginBrowserForm
        LoginBrowserForm loginBrowserForm = form as LoginBrowserForm;
        if (loginBrowserForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385623));
        }

        // AccountLoginForm
        AccountLoginForm accountLoginForm = form as AccountLoginForm;
        if (accountLoginForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385598));
        }

        // SignOutView
        SignOutView signOutView = form as SignOutView;
        if (signOutView != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385542));
        }

        // AboutForm
        AboutForm aboutForm = form as AboutForm;
        if (aboutForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385556));
        }

        // AccountTypePickerForm
        AccountTypePickerForm accountTypePickerForm = form as AccountTypePickerForm;
        if (accountTypePickerForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385534))) != null)
            {
                // The title label and the form caption come from separate entries in the same
                // resource file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385478))) != null) accountTypePickerForm.titleLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) accountTypePickerForm.Text = translation;
            }
        }

        // NotifierPageDialog
        NotifierPageDialog notifierPageDialog = form as NotifierPageDialog;
        if (notifierPageDialog != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385489))) != null)
            {
                // Only the help button's tooltip is translated for this dialog.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385444))) != null) notifierPageDialog.helpButton.Tooltip = translation;
            }
        }

        // OptionsForm
        OptionsForm optionsForm = form as OptionsForm;
        if (optionsForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385418))) != null)
            {
                // For this form only the caption is translated here.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) optionsForm.Text = translation;
            }
        }

        // BrowserPanel
        BrowserPanel browserPanel = form as BrowserPanel;
        if (browserPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385430))) != null)
            {
                // The status label is the only text this block sets on the browser panel.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385384))) != null) browserPanel.statusLabel.Text = translation;
            }
        }

        // ReleaseUpdateForm
        ReleaseUpdateForm releaseUpdateForm = form as ReleaseUpdateForm;
        if (releaseUpdateForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385355))) != null)
            {
                // The status label and the form caption are both taken from the update form's
                // resource file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385367))) != null) releaseUpdateForm.StatusLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) releaseUpdateForm.Text = translation;
            }
        }

        // UpgradeDialog
        UpgradeDialog upgradeDialog = form as UpgradeDialog;
        if (upgradeDialog != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385342))) != null)
            {
                // The upgrade dialog gets only its caption here.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) upgradeDialog.Text = translation;
            }
        }

        // AdvancedOptionsForm
        AdvancedOptionsForm advancedOptionsForm = form as AdvancedOptionsForm;
        if (advancedOptionsForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385288))) != null)
            {
                // The advanced options translate the log level, backup, restore and reset texts
                // plus the caption, each entry applied only when present.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385263))) != null) advancedOptionsForm.logLevelLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385272))) != null) advancedOptionsForm.logLevelCaptionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385246))) != null) advancedOptionsForm.backupLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385199))) != null) advancedOptionsForm.backupButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385206))) != null) advancedOptionsForm.restoreButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385156))) != null) advancedOptionsForm.resetButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) advancedOptionsForm.Text = translation;
            }
        }

        // LocalServerOptionsPanel
        LocalServerOptionsPanel localServerOptionsPanel = form as LocalServerOptionsPanel;
        if (localServerOptionsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870384112))) != null)
            {
                // Both start-with-Windows choices, the section headers, the browser choices, the
                // delay labels and the feature checkbox come from this panel's own resource file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384121))) != null) localServerOptionsPanel.noStartWithWindowsCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384071))) != null) localServerOptionsPanel.startWithWindowsCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384045))) != null) localServerOptionsPanel.browserSectionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384055))) != null) localServerOptionsPanel.startupSectionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384027))) != null) localServerOptionsPanel.embeddedBrowserCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383969))) != null) localServerOptionsPanel.externalBrowserCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383945))) != null) localServerOptionsPanel.trayIconDelayLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383905))) != null) localServerOptionsPanel.accountCheckDelayLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383873))) != null) localServerOptionsPanel.additionalFeaturesLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383856))) != null) localServerOptionsPanel.fullContentCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) localServerOptionsPanel.Text = translation;
            }
        }

        // AppearanceSettingsPanel
        AppearanceSettingsPanel appearanceSettingsPanel = form as AppearanceSettingsPanel;
        if (appearanceSettingsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870383822))) != null)
            {
                // Translates the right-to-left checkbox and its note label; IsRightToLeft reads
                // the saved language code, not this checkbox.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383833))) != null) appearanceSettingsPanel.rightToLeftCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383787))) != null) appearanceSettingsPanel.rightToLeftNoteLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383794))) != null) appearanceSettingsPanel.unreadBoldCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383769))) != null) appearanceSettingsPanel.mailViewLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383715))) != null) appearanceSettingsPanel.autoExpandCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383686))) != null) appearanceSettingsPanel.sectionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383661))) != null) appearanceSettingsPanel.colorSchemeLabel.Text = translation;
                // Pickers get their Text set the same way as labels.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383671))) != null) appearanceSettingsPanel.tintPicker.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870383641))) != null) appearanceSettingsPanel.tintNoteLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384640))) != null) appearanceSettingsPanel.colorNoteLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) appearanceSettingsPanel.Text = translation;
            }
        }

        // UpdateOptionsPanel
        UpdateOptionsPanel updateOptionsPanel = form as UpdateOptionsPanel;
        if (updateOptionsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870384605))) != null)
            {
                // Both update checkboxes are translated from the update panel's resource file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384556))) != null) updateOptionsPanel.autoUpdateCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384526))) != null) updateOptionsPanel.devUpdateCheckBox.Text = translation;
            }
        }

        // BrowserOptionsPanel
        BrowserOptionsPanel browserOptionsPanel = form as BrowserOptionsPanel;
        if (browserOptionsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870384540))) != null)
            {
                // Browser option controls use capitalized field names, which are referenced here
                // exactly as declared on the panel.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384486))) != null) browserOptionsPanel.CurrentSessionCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384498))) != null) browserOptionsPanel.LoginLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384475))) != null) browserOptionsPanel.CopyPasswordCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384448))) != null) browserOptionsPanel.BrowserLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384388))) != null) browserOptionsPanel.ComboCaptionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384355))) != null) browserOptionsPanel.AutomaticLoginCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384333))) != null) browserOptionsPanel.ParameterLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) browserOptionsPanel.Text = translation;
            }
        }

        // SettingsPage
        SettingsPage settingsPage = form as SettingsPage;
        if (settingsPage != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870384301))) != null)
            {
                // The settings page covers sort order, reminder and day-range labels, hint labels,
                // the sound checkbox and the caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384314))) != null) settingsPage.SortNewFirstCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384264))) != null) settingsPage.SortOldFirstCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384238))) != null) settingsPage.ReminderUnitsLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384242))) != null) settingsPage.HeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384210))) != null) settingsPage.DaysAgoLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384192))) != null) settingsPage.DaysAheadLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870384136))) != null) settingsPage.ReminderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387174))) != null) settingsPage.DaysAgoHintLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387188))) != null) settingsPage.DaysAheadHintLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387157))) != null) settingsPage.ContinuousSoundCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) settingsPage.Text = translation;
            }
        }

        // ProxySettingsPanel
        ProxySettingsPanel proxySettingsPanel = form as ProxySettingsPanel;
        if (proxySettingsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870387131))) != null)
            {
                // The proxy checkbox, the header and the Windows-settings checkbox are translated
                // before the caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387074))) != null) proxySettingsPanel.useProxyCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387055))) != null) proxySettingsPanel.headerLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387067))) != null) proxySettingsPanel.enforceWindowsCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) proxySettingsPanel.Text = translation;
            }
        }

        // ExportForm
        ExportForm exportForm = form as ExportForm;
        if (exportForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870387040))) != null)
            {
                // Export form labels, the export button and the caption come from one resource
                // file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386985))) != null) exportForm.titleLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386996))) != null) exportForm.folderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386973))) != null) exportForm.formatLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386928))) != null) exportForm.exportButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) exportForm.Text = translation;
            }
        }

        // LayoutEditor
        LayoutEditor layoutEditor = form as LayoutEditor;
        if (layoutEditor != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870386938))) != null)
            {
                // Layout editor labels for position, font, color and alignment are translated,
                // then the caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386881))) != null) layoutEditor.LeftLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386864))) != null) layoutEditor.TopLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386875))) != null) layoutEditor.FontLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386819))) != null) layoutEditor.ColorLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386800))) != null) layoutEditor.AlignLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) layoutEditor.Text = translation;
            }
        }

        // TrayIconSettingsForm
        TrayIconSettingsForm trayIconSettingsForm = form as TrayIconSettingsForm;
        if (trayIconSettingsForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870386804))) != null)
            {
                // The tray icon settings translate the header and the two groups of text, font and
                // color labels.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386776))) != null) trayIconSettingsForm.HeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386746))) != null) trayIconSettingsForm.OneTextFontLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386700))) != null) trayIconSettingsForm.OneTextColorLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386710))) != null) trayIconSettingsForm.TwoTextFontLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387682))) != null) trayIconSettingsForm.TwoTextLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387698))) != null) trayIconSettingsForm.OneTextLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) trayIconSettingsForm.Text = translation;
            }
        }

        // ScheduleRuleDialog
        ScheduleRuleDialog scheduleRuleDialog = form as ScheduleRuleDialog;
        if (scheduleRuleDialog != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870387650))) != null)
            {
                // The schedule rule dialog sets its checkbox, header and caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387631))) != null) scheduleRuleDialog.SpecificTimesCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387638))) != null) scheduleRuleDialog.HeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) scheduleRuleDialog.Text = translation;
            }
        }

        // ShortcutEditor
        ShortcutEditor shortcutEditor = form as ShortcutEditor;
        if (shortcutEditor != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870387609));
        }

        // GeneralOptionsPanel
        GeneralOptionsPanel generalOptionsPanel = form as GeneralOptionsPanel;
        if (generalOptionsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870387554))) != null)
            {
                // The general options panel translates its startup checkboxes, section headers,
                // click label and accounts header.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387572))) != null) generalOptionsPanel.AutoStartMinimizedCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387539))) != null) generalOptionsPanel.AutoStartCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387515))) != null) generalOptionsPanel.generalHeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387457))) != null) generalOptionsPanel.startupHeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387429))) != null) generalOptionsPanel.clicksHeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387408))) != null) generalOptionsPanel.middleClickLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387409))) != null) generalOptionsPanel.AlwaysStartMinimizedCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387383))) != null) generalOptionsPanel.AutoCheckAccountsCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387354))) != null) generalOptionsPanel.accountsHeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) generalOptionsPanel.Text = translation;
            }
        }

        // MailOptionsPanel
        MailOptionsPanel mailOptionsPanel = form as MailOptionsPanel;
        if (mailOptionsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870387278))) != null)
            {
                // Every mail option checkbox and label is looked up separately, so a partial
                // language file translates some of them and leaves the rest in English.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387267))) != null) mailOptionsPanel.customFontCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387238))) != null) mailOptionsPanel.storeAttachmentsCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387211))) != null) mailOptionsPanel.loadImapBodyCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870387220))) != null) mailOptionsPanel.infoLabelOne.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386166))) != null) mailOptionsPanel.infoLabelTwo.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386144))) != null) mailOptionsPanel.useGmailComposerCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386082))) != null) mailOptionsPanel.confirmDeleteCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386059))) != null) mailOptionsPanel.markReadAutomaticallyCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386031))) != null) mailOptionsPanel.enableDeleteAllCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385997))) != null) mailOptionsPanel.markReadAfterReadingCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385962))) != null) mailOptionsPanel.imapIdleCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385975))) != null) mailOptionsPanel.registerMailClientCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385942))) != null) mailOptionsPanel.replyStyleLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385917))) != null) mailOptionsPanel.englishReplyHeaderCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385858))) != null) mailOptionsPanel.alwaysCheckDefaultAppCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385828))) != null) mailOptionsPanel.onlyCountUnreadCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385823))) != null) mailOptionsPanel.signatureInNewOnlyCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) mailOptionsPanel.Text = translation;
            }
        }

        // AccountsSettingsPanel
        AccountsSettingsPanel accountsSettingsPanel = form as AccountsSettingsPanel;
        if (accountsSettingsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385781))) != null)
            {
                // The accounts panel translates its header and caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385757))) != null) accountsSettingsPanel.headerLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) accountsSettingsPanel.Text = translation;
            }
        }

        // PopupSettingsPanel
        PopupSettingsPanel popupSettingsPanel = form as PopupSettingsPanel;
        if (popupSettingsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870385728))) != null)
            {
                // The popup settings translate checkboxes, interval and unit labels, location,
                // menu side, open-in and sort labels, then the caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870385680))) != null) popupSettingsPanel.disableWhenFullscreenCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386668))) != null) popupSettingsPanel.keepOpenCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386673))) != null) popupSettingsPanel.itemsLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386651))) != null) popupSettingsPanel.notifyAgainCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386621))) != null) popupSettingsPanel.notifyAgainIntervalLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386567))) != null) popupSettingsPanel.notifyAgainLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386543))) != null) popupSettingsPanel.displayTimeLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386547))) != null) popupSettingsPanel.displayTimeUnitLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386521))) != null) popupSettingsPanel.transparencyUnitLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386469))) != null) popupSettingsPanel.transparencyLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386481))) != null) popupSettingsPanel.popupLocationLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386453))) != null) popupSettingsPanel.playSoundOnceCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386425))) != null) popupSettingsPanel.scrollLockCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386344))) != null) popupSettingsPanel.pauseOnReplyCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386309))) != null) popupSettingsPanel.popupMenuSideLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386281))) != null) popupSettingsPanel.openInLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386291))) != null) popupSettingsPanel.sortOrderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386267))) != null) popupSettingsPanel.soundOnlyCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) popupSettingsPanel.Text = translation;
            }
        }

        // RegistrationForm
        RegistrationForm registrationForm = form as RegistrationForm;
        if (registrationForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870386211))) != null)
            {
                // The registration form translates its three notes, the register button and the
                // name, email and code captions; unlike most blocks, it does not set its own
                // caption here.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870386188))) != null) registrationForm.secondNoteLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397422))) != null) registrationForm.firstNoteLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397432))) != null) registrationForm.thirdNoteLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397401))) != null) registrationForm.registerButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397352))) != null) registrationForm.nameCaptionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397361))) != null) registrationForm.emailCaptionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397343))) != null) registrationForm.codeCaptionLabel.Text = translation;
            }
        }

        // ScheduleOptionsPanel
        ScheduleOptionsPanel scheduleOptionsPanel = form as ScheduleOptionsPanel;
        if (scheduleOptionsPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397285))) != null)
            {
                // The schedule options translate their label, the enable, disable, always and
                // notifications-only checkboxes and the header.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397298))) != null) scheduleOptionsPanel.scheduleLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397279))) != null) scheduleOptionsPanel.enableCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397218))) != null) scheduleOptionsPanel.disableCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397196))) != null) scheduleOptionsPanel.headerLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397207))) != null) scheduleOptionsPanel.alwaysCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397153))) != null) scheduleOptionsPanel.onlyNotificationsCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) scheduleOptionsPanel.Text = translation;
            }
        }

        // ShortcutsForm
        ShortcutsForm shortcutsForm = form as ShortcutsForm;
        if (shortcutsForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397121))) != null)
            {
                // The shortcuts form translates only its info label.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397102))) != null) shortcutsForm.infoLabel.Text = translation;
            }
        }

        // ThemeOptionsForm
        ThemeOptionsForm themeOptionsForm = form as ThemeOptionsForm;
        if (themeOptionsForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397072))) != null)
            {
                // The theme options translate labels, pickers, the sound file controls and the
                // preview button, then the caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397088))) != null) themeOptionsForm.transparencyCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397049))) != null) themeOptionsForm.colorsLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397017))) != null) themeOptionsForm.gradientLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396961))) != null) themeOptionsForm.waveFileCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396933))) != null) themeOptionsForm.soundFileLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397935))) != null) themeOptionsForm.gradientTopPicker.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397938))) != null) themeOptionsForm.borderColorLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397919))) != null) themeOptionsForm.gradientBottomPicker.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397859))) != null) themeOptionsForm.borderColorPicker.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397831))) != null) themeOptionsForm.textColorLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397803))) != null) themeOptionsForm.textColorPicker.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397773))) != null) themeOptionsForm.angleLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397779))) != null) themeOptionsForm.borderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397754))) != null) themeOptionsForm.shapeLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397693))) != null) themeOptionsForm.previewButton.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) themeOptionsForm.Text = translation;
            }
        }

        // FolderPickerForm
        FolderPickerForm folderPickerForm = form as FolderPickerForm;
        if (folderPickerForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397643));
        }

        // SplashView
        SplashView splashView = form as SplashView;
        if (splashView != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397651));
        }

        // MailSettingsForm
        MailSettingsForm mailSettingsForm = form as MailSettingsForm;
        if (mailSettingsForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397621));
        }

        // SenderIdentityForm
        SenderIdentityForm senderIdentityForm = form as SenderIdentityForm;
        if (senderIdentityForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397570))) != null)
            {
                // Only the custom full name checkbox is translated here.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397545))) != null) senderIdentityForm.customFullNameCheck.Text = translation;
            }
        }

        // CalendarPickerForm
        CalendarPickerForm calendarPickerForm = form as CalendarPickerForm;
        if (calendarPickerForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397556))) != null)
            {
                // The calendar picker translates its label and caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397531))) != null) calendarPickerForm.CalendarLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) calendarPickerForm.Text = translation;
            }
        }

        // CalendarAccountPanel
        CalendarAccountPanel calendarAccountPanel = form as CalendarAccountPanel;
        if (calendarAccountPanel != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870397498))) != null)
            {
                // Both calendar choice checkboxes and the caption come from the panel's resource
                // file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870397441))) != null) calendarAccountPanel.CustomCalendarCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396398))) != null) calendarAccountPanel.DefaultCalendarCheckBox.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) calendarAccountPanel.Text = translation;
            }
        }

        // DocsAccountForm
        DocsAccountForm docsAccountForm = form as DocsAccountForm;
        if (docsAccountForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870396409))) != null)
            {
                // The docs account form translates only its caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) docsAccountForm.Text = translation;
            }
        }

        // FacebookAccountForm
        FacebookAccountForm facebookAccountForm = form as FacebookAccountForm;
        if (facebookAccountForm != null)
        {
            resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870396355));
        }

        // EditFeedAccountForm
        EditFeedAccountForm editFeedAccountForm = form as EditFeedAccountForm;
        if (editFeedAccountForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870396321))) != null)
            {
                // The feed account form translates its secondary header, RSS checkbox, news
                // section, language and topic labels, then the caption.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396299))) != null) editFeedAccountForm.secondaryHeaderLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396278))) != null) editFeedAccountForm.rssCheck.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396229))) != null) editFeedAccountForm.newsSectionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396208))) != null) editFeedAccountForm.languageLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396219))) != null) editFeedAccountForm.topicLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) editFeedAccountForm.Text = translation;
            }
        }

        // GPlusAccountEditor
        GPlusAccountEditor gPlusAccountEditor = form as GPlusAccountEditor;
        if (gPlusAccountEditor != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870396163))) != null)
            {
                // The account editor gets only its caption from its resource file.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) gPlusAccountEditor.Text = translation;
            }
        }

        // EditAccountForm
        EditAccountForm editAccountForm = form as EditAccountForm;
        if (editAccountForm != null)
        {
            if ((resourceFile = _resourceProject.GetResourceFileByTypeName(StringDecoder.Decode(-870396136))) != null)
            {
                // The account form's caption label and window caption are the last texts set
                // before the method returns.
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870396108))) != null) editAccountForm.CaptionLabel.Text = translation;
                if ((translation = resourceFile.GetTranslation(StringDecoder.Decode(-870390456))) != null) editAccountForm.Text = translation;
            }
        }
    }
}
