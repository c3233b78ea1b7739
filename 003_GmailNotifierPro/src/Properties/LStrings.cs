/*
 * Exposes each localized UI string as a static read-only property that looks its text up by name
 * at the moment it is read. All lookups go through one lazily built ResourceManager bound to this
 * assembly and share a single optional culture override. The override is null until something sets
 * Culture, and while it is null each lookup follows the thread's current UI culture. Nothing is
 * cached in this class beyond the manager, so a Culture change affects every later read but does
 * not alter strings already handed out.
 */
namespace GmailNotifierPro.Properties {
    using System;
    
    
    /// <summary>
    /// StronglyTypedResourceBuilder produces this class from the matching resource file and
    /// rebuilds the whole file whenever that file is regenerated, so hand edits here are lost at
    /// that point; new strings belong in the resource file instead. DebuggerNonUserCode makes the
    /// debugger step over these getters, which keeps stepping through UI code from diving into
    /// every string read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LStrings {
        
        /// <summary>
        /// Holds the single manager that every property reads through. It stays null until the
        /// first read of ResourceManager or of any string property, which triggers its creation.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture override passed to every GetString call. Null is a valid and meaningful value
        /// here: ResourceManager then resolves against the calling thread's CurrentUICulture, so
        /// leaving it unset makes the strings follow the UI thread's language automatically.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static, so no instance is ever needed; the suppression only quiets the
        /// code-analysis rule that would otherwise flag this constructor as never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LStrings() {
        }
        
        /// <summary>
        /// Hidden from default IntelliSense listings, because callers normally use the typed string
        /// properties rather than the raw manager. Direct use is still possible, for example to
        /// fetch a key by a computed name with GetString.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The manager is built on first use and never replaced afterwards. If two threads
            // reach the null check together, each may build its own instance and one assignment
            // overwrites the other. Both target the same base name in the same assembly, so the
            // lookups do not change.
            get {
                // ReferenceEquals compares against null directly, so the check cannot be
                // redirected by any overloaded equality operator.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded resources,
                    // namespace included. If it does not, the first GetString call throws
                    // MissingManifestResourceException instead of returning null. Satellite
                    // assemblies for other cultures are located relative to this same assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GmailNotifierPro.Properties.LStrings", typeof(LStrings).Assembly);
                    // The manager is fully constructed before it is published to the shared field,
                    // so a concurrent reader sees either null or a complete manager.
                    resourceMan = temp;
                }
                // After the first call this is a plain field read; ResourceManager itself caches
                // the resource set for each culture it has loaded, so repeated property reads do
                // not reload resources.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this changes the language for every string property at once, because each getter
        /// passes this same field to GetString. Assigning null restores the behaviour of following
        /// the current thread's UI culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns the stored override only, which is null until a setter call. It does not
            // report the culture that lookups actually use when no override is set.
            get {
                return resourceCulture;
            }
            // No validation or refresh happens on assignment. Text already placed into controls
            // stays in the old language until the properties are read again. For example, after
            // setting fr-FR, a label assigned from CancelBtn earlier keeps its old text until it
            // is reassigned.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string property below follows the same pattern: a fresh GetString call per read,
        /// keyed by the literal that matches the property name. The key is matched case-sensitively
        /// against the resource entries, so renaming the property alone leaves the lookup
        /// unchanged, while changing the literal breaks it.
        /// </summary>
        internal static string MailClientRegistrationFailedMsg {
            get {
                return ResourceManager.GetString("MailClientRegistrationFailedMsg", resourceCulture);
            }
        }
        
        internal static string MailClientUnregistrationFailedMsg {
            get {
                return ResourceManager.GetString("MailClientUnregistrationFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        /// The fallback chain applies to every key. With Culture set to de-AT, a read first tries a
        /// de-AT satellite, then a de satellite, and finally the resources embedded in this
        /// assembly. The first table that holds the key supplies the text.
        /// </summary>
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string AboutGmailNotifierPro {
            get {
                return ResourceManager.GetString("AboutGmailNotifierPro", resourceCulture);
            }
        }
        
        internal static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        internal static string AccountSettingsNOK {
            get {
                return ResourceManager.GetString("AccountSettingsNOK", resourceCulture);
            }
        }
        
        internal static string AccountSettingsOK {
            get {
                return ResourceManager.GetString("AccountSettingsOK", resourceCulture);
            }
        }
        
        internal static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }
        
        internal static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        internal static string ActiveReminders {
            get {
                return ResourceManager.GetString("ActiveReminders", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no table in the fallback chain contains the key, GetString returns null rather than
        /// throwing. Callers that concatenate or measure this text must therefore cope with null
        /// whenever a key is missing from the neutral resources.
        /// </summary>
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        internal static string AddMessageCommand {
            get {
                return ResourceManager.GetString("AddMessageCommand", resourceCulture);
            }
        }
        
        internal static string AddStarBtn {
            get {
                return ResourceManager.GetString("AddStarBtn", resourceCulture);
            }
        }
        
        internal static string AdvancedSettings {
            get {
                return ResourceManager.GetString("AdvancedSettings", resourceCulture);
            }
        }
        
        internal static string AllAddStarBtn {
            get {
                return ResourceManager.GetString("AllAddStarBtn", resourceCulture);
            }
        }
        
        internal static string AllArchiveBtn {
            get {
                return ResourceManager.GetString("AllArchiveBtn", resourceCulture);
            }
        }
        
        internal static string AllDay {
            get {
                return ResourceManager.GetString("AllDay", resourceCulture);
            }
        }
        
        internal static string AllDeleteBtn {
            get {
                return ResourceManager.GetString("AllDeleteBtn", resourceCulture);
            }
        }
        
        internal static string AllFiles {
            get {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }
        
        internal static string AllMarkReadBtn {
            get {
                return ResourceManager.GetString("AllMarkReadBtn", resourceCulture);
            }
        }
        
        internal static string AllMarkSpamBtn {
            get {
                return ResourceManager.GetString("AllMarkSpamBtn", resourceCulture);
            }
        }
        
        internal static string AllRemoveStarBtn {
            get {
                return ResourceManager.GetString("AllRemoveStarBtn", resourceCulture);
            }
        }
        
        internal static string AlwaysOnTop {
            get {
                return ResourceManager.GetString("AlwaysOnTop", resourceCulture);
            }
        }
        
        internal static string AlwaysShowInTaskbar {
            get {
                return ResourceManager.GetString("AlwaysShowInTaskbar", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read performs a lookup, so code that uses the same caption many times in a loop can
        /// read the property once and reuse the local string.
        /// </summary>
        internal static string ArchiveBtn {
            get {
                return ResourceManager.GetString("ArchiveBtn", resourceCulture);
            }
        }
        
        internal static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }
        
        internal static string AttachmentsFile {
            get {
                return ResourceManager.GetString("AttachmentsFile", resourceCulture);
            }
        }
        
        internal static string AttachmentsFiles {
            get {
                return ResourceManager.GetString("AttachmentsFiles", resourceCulture);
            }
        }
        
        internal static string AuthFailed {
            get {
                return ResourceManager.GetString("AuthFailed", resourceCulture);
            }
        }
        
        internal static string AutoBcc {
            get {
                return ResourceManager.GetString("AutoBcc", resourceCulture);
            }
        }
        
        internal static string AutoClose {
            get {
                return ResourceManager.GetString("AutoClose", resourceCulture);
            }
        }
        
        internal static string AutoDiscover {
            get {
                return ResourceManager.GetString("AutoDiscover", resourceCulture);
            }
        }
        
        internal static string AutomaticUpdates {
            get {
                return ResourceManager.GetString("AutomaticUpdates", resourceCulture);
            }
        }
        
        internal static string AutoSize {
            get {
                return ResourceManager.GetString("AutoSize", resourceCulture);
            }
        }
        
        internal static string BackgroundImage {
            get {
                return ResourceManager.GetString("BackgroundImage", resourceCulture);
            }
        }
        
        internal static string BackgroundImageFile {
            get {
                return ResourceManager.GetString("BackgroundImageFile", resourceCulture);
            }
        }
        
        internal static string BackgroundImagePosition {
            get {
                return ResourceManager.GetString("BackgroundImagePosition", resourceCulture);
            }
        }
        
        internal static string Bcc {
            get {
                return ResourceManager.GetString("Bcc", resourceCulture);
            }
        }
        
        internal static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        internal static string BuyQuestion {
            get {
                return ResourceManager.GetString("BuyQuestion", resourceCulture);
            }
        }
        
        internal static string CalendarReminders {
            get {
                return ResourceManager.GetString("CalendarReminders", resourceCulture);
            }
        }
        
        /// <summary>
        /// A resource entry stored under this key with a non-string type makes GetString throw
        /// InvalidOperationException. The properties here assume every listed key is a string
        /// entry.
        /// </summary>
        internal static string CancelBtn {
            get {
                return ResourceManager.GetString("CancelBtn", resourceCulture);
            }
        }
        
        internal static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        internal static string Cc {
            get {
                return ResourceManager.GetString("Cc", resourceCulture);
            }
        }
        
        internal static string ChangeToPlainText {
            get {
                return ResourceManager.GetString("ChangeToPlainText", resourceCulture);
            }
        }
        
        internal static string ChangeUser {
            get {
                return ResourceManager.GetString("ChangeUser", resourceCulture);
            }
        }
        
        internal static string CheckAccountNowBtn {
            get {
                return ResourceManager.GetString("CheckAccountNowBtn", resourceCulture);
            }
        }
        
        internal static string ClearFormatting {
            get {
                return ResourceManager.GetString("ClearFormatting", resourceCulture);
            }
        }
        
        internal static string ClearIgnoreList {
            get {
                return ResourceManager.GetString("ClearIgnoreList", resourceCulture);
            }
        }
        
        internal static string ClickActionCheckNow {
            get {
                return ResourceManager.GetString("ClickActionCheckNow", resourceCulture);
            }
        }
        
        internal static string ClickActionComposeMail {
            get {
                return ResourceManager.GetString("ClickActionComposeMail", resourceCulture);
            }
        }
        
        internal static string ClickActionNotifyAgain {
            get {
                return ResourceManager.GetString("ClickActionNotifyAgain", resourceCulture);
            }
        }
        
        internal static string ClickActionOpenBrowser {
            get {
                return ResourceManager.GetString("ClickActionOpenBrowser", resourceCulture);
            }
        }
        
        internal static string ClickActionShowWindow {
            get {
                return ResourceManager.GetString("ClickActionShowWindow", resourceCulture);
            }
        }
        
        internal static string ClickToOpenMenu {
            get {
                return ResourceManager.GetString("ClickToOpenMenu", resourceCulture);
            }
        }
        
        internal static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }
        
        internal static string CloseAndDiscard {
            get {
                return ResourceManager.GetString("CloseAndDiscard", resourceCulture);
            }
        }
        
        internal static string CloseBtn {
            get {
                return ResourceManager.GetString("CloseBtn", resourceCulture);
            }
        }
        
        internal static string CloseWindow {
            get {
                return ResourceManager.GetString("CloseWindow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one reads the shared culture field at call time. A
        /// background thread that reads it while Culture is unset therefore resolves against that
        /// background thread's own UI culture, not the UI thread's.
        /// </summary>
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        internal static string ColorBlack {
            get {
                return ResourceManager.GetString("ColorBlack", resourceCulture);
            }
        }
        
        internal static string ColorBlue {
            get {
                return ResourceManager.GetString("ColorBlue", resourceCulture);
            }
        }
        
        internal static string ColorDarkBlue {
            get {
                return ResourceManager.GetString("ColorDarkBlue", resourceCulture);
            }
        }
        
        internal static string ColorSilver {
            get {
                return ResourceManager.GetString("ColorSilver", resourceCulture);
            }
        }
        
        internal static string ColorWindows7Blue {
            get {
                return ResourceManager.GetString("ColorWindows7Blue", resourceCulture);
            }
        }
        
        internal static string ColorWindows8Metro {
            get {
                return ResourceManager.GetString("ColorWindows8Metro", resourceCulture);
            }
        }
        
        internal static string CommandList {
            get {
                return ResourceManager.GetString("CommandList", resourceCulture);
            }
        }
        
        internal static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        internal static string ComposeNewMailBtn {
            get {
                return ResourceManager.GetString("ComposeNewMailBtn", resourceCulture);
            }
        }
        
        internal static string ConfigRestart {
            get {
                return ResourceManager.GetString("ConfigRestart", resourceCulture);
            }
        }
        
        internal static string ConfirmReset {
            get {
                return ResourceManager.GetString("ConfirmReset", resourceCulture);
            }
        }
        
        internal static string ConfirmRestore {
            get {
                return ResourceManager.GetString("ConfirmRestore", resourceCulture);
            }
        }
        
        internal static string ConnectionFailed {
            get {
                return ResourceManager.GetString("ConnectionFailed", resourceCulture);
            }
        }
        
        internal static string ConnectionSecurity {
            get {
                return ResourceManager.GetString("ConnectionSecurity", resourceCulture);
            }
        }
        
        internal static string ConnectionSecurityExplicit {
            get {
                return ResourceManager.GetString("ConnectionSecurityExplicit", resourceCulture);
            }
        }
        
        internal static string ConnectionSecurityImplicit {
            get {
                return ResourceManager.GetString("ConnectionSecurityImplicit", resourceCulture);
            }
        }
        
        internal static string ContactsDisplayed {
            get {
                return ResourceManager.GetString("ContactsDisplayed", resourceCulture);
            }
        }
        
        internal static string Contains {
            get {
                return ResourceManager.GetString("Contains", resourceCulture);
            }
        }
        
        internal static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }
        
        internal static string CopyBtn {
            get {
                return ResourceManager.GetString("CopyBtn", resourceCulture);
            }
        }
        
        internal static string CurrentPopup {
            get {
                return ResourceManager.GetString("CurrentPopup", resourceCulture);
            }
        }
        
        internal static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        internal static string CustomAction {
            get {
                return ResourceManager.GetString("CustomAction", resourceCulture);
            }
        }
        
        internal static string CustomActions {
            get {
                return ResourceManager.GetString("CustomActions", resourceCulture);
            }
        }
        
        internal static string CustomCommand {
            get {
                return ResourceManager.GetString("CustomCommand", resourceCulture);
            }
        }
        
        internal static string CustomCommandExecute {
            get {
                return ResourceManager.GetString("CustomCommandExecute", resourceCulture);
            }
        }
        
        internal static string CustomCommandGnp {
            get {
                return ResourceManager.GetString("CustomCommandGnp", resourceCulture);
            }
        }
        
        internal static string CustomCommandMessage {
            get {
                return ResourceManager.GetString("CustomCommandMessage", resourceCulture);
            }
        }
        
        internal static string CustomEWSAddress {
            get {
                return ResourceManager.GetString("CustomEWSAddress", resourceCulture);
            }
        }
        
        internal static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        internal static string CustomizePopupLayoutInfoText {
            get {
                return ResourceManager.GetString("CustomizePopupLayoutInfoText", resourceCulture);
            }
        }
        
        internal static string CustomOWAAddress {
            get {
                return ResourceManager.GetString("CustomOWAAddress", resourceCulture);
            }
        }
        
        internal static string CustomUpdateCheck {
            get {
                return ResourceManager.GetString("CustomUpdateCheck", resourceCulture);
            }
        }
        
        internal static string CutBtn {
            get {
                return ResourceManager.GetString("CutBtn", resourceCulture);
            }
        }
        
        internal static string DateTime {
            get {
                return ResourceManager.GetString("DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each of these keys is looked up independently. A culture that translates only some of
        /// them falls back per key, so one screen can mix translated and neutral-resource text.
        /// </summary>
        internal static string DayFriday {
            get {
                return ResourceManager.GetString("DayFriday", resourceCulture);
            }
        }
        
        internal static string DayMonday {
            get {
                return ResourceManager.GetString("DayMonday", resourceCulture);
            }
        }
        
        internal static string DaySaturday {
            get {
                return ResourceManager.GetString("DaySaturday", resourceCulture);
            }
        }
        
        internal static string DaySunday {
            get {
                return ResourceManager.GetString("DaySunday", resourceCulture);
            }
        }
        
        internal static string DayThursday {
            get {
                return ResourceManager.GetString("DayThursday", resourceCulture);
            }
        }
        
        internal static string DayTuesday {
            get {
                return ResourceManager.GetString("DayTuesday", resourceCulture);
            }
        }
        
        internal static string DayWednesday {
            get {
                return ResourceManager.GetString("DayWednesday", resourceCulture);
            }
        }
        
        internal static string Debug {
            get {
                return ResourceManager.GetString("Debug", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string DefaultGmailAccount {
            get {
                return ResourceManager.GetString("DefaultGmailAccount", resourceCulture);
            }
        }
        
        internal static string DeleteBtn {
            get {
                return ResourceManager.GetString("DeleteBtn", resourceCulture);
            }
        }
        
        internal static string DeleteConfirmation {
            get {
                return ResourceManager.GetString("DeleteConfirmation", resourceCulture);
            }
        }
        
        internal static string Detailed {
            get {
                return ResourceManager.GetString("Detailed", resourceCulture);
            }
        }
        
        internal static string DisableAccount {
            get {
                return ResourceManager.GetString("DisableAccount", resourceCulture);
            }
        }
        
        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        internal static string DisableNotifications {
            get {
                return ResourceManager.GetString("DisableNotifications", resourceCulture);
            }
        }
        
        internal static string DisplayImages {
            get {
                return ResourceManager.GetString("DisplayImages", resourceCulture);
            }
        }
        
        internal static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }
        
        internal static string DoubleClick {
            get {
                return ResourceManager.GetString("DoubleClick", resourceCulture);
            }
        }
        
        internal static string DownloadAllMail {
            get {
                return ResourceManager.GetString("DownloadAllMail", resourceCulture);
            }
        }
        
        internal static string Downloading {
            get {
                return ResourceManager.GetString("Downloading", resourceCulture);
            }
        }
        
        internal static string DownloadUnreadMail {
            get {
                return ResourceManager.GetString("DownloadUnreadMail", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is exactly what the resource table holds; no trimming, formatting or
        /// substitution happens in this class.
        /// </summary>
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string EditAccountDescription {
            get {
                return ResourceManager.GetString("EditAccountDescription", resourceCulture);
            }
        }
        
        internal static string EditAccountMail {
            get {
                return ResourceManager.GetString("EditAccountMail", resourceCulture);
            }
        }
        
        internal static string EditAccountMonitorCustomLabel {
            get {
                return ResourceManager.GetString("EditAccountMonitorCustomLabel", resourceCulture);
            }
        }
        
        internal static string EditAccountMonitorInbox {
            get {
                return ResourceManager.GetString("EditAccountMonitorInbox", resourceCulture);
            }
        }
        
        internal static string EditAccountOptionalSettings {
            get {
                return ResourceManager.GetString("EditAccountOptionalSettings", resourceCulture);
            }
        }
        
        internal static string EditAccountSettings {
            get {
                return ResourceManager.GetString("EditAccountSettings", resourceCulture);
            }
        }
        
        internal static string EditAccountTestSettings {
            get {
                return ResourceManager.GetString("EditAccountTestSettings", resourceCulture);
            }
        }
        
        internal static string EditAccountTheme {
            get {
                return ResourceManager.GetString("EditAccountTheme", resourceCulture);
            }
        }
        
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        internal static string EnableCheckAccount {
            get {
                return ResourceManager.GetString("EnableCheckAccount", resourceCulture);
            }
        }
        
        internal static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        internal static string EnableLocalRssServer {
            get {
                return ResourceManager.GetString("EnableLocalRssServer", resourceCulture);
            }
        }
        
        internal static string EnableNotifications {
            get {
                return ResourceManager.GetString("EnableNotifications", resourceCulture);
            }
        }
        
        internal static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }
        
        internal static string EnhancedSecurity {
            get {
                return ResourceManager.GetString("EnhancedSecurity", resourceCulture);
            }
        }
        
        internal static string EnterPinCode {
            get {
                return ResourceManager.GetString("EnterPinCode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same lookup path serves text used in error reporting. If resource loading itself
        /// fails, for example when the manifest name is wrong, reading this property throws too, so
        /// it cannot serve as a fallback message for that failure.
        /// </summary>
        internal static string ErrorBrowseCalendar {
            get {
                return ResourceManager.GetString("ErrorBrowseCalendar", resourceCulture);
            }
        }
        
        internal static string ErrorBrowserLaunch {
            get {
                return ResourceManager.GetString("ErrorBrowserLaunch", resourceCulture);
            }
        }
        
        internal static string ErrorCalUrlEmpty {
            get {
                return ResourceManager.GetString("ErrorCalUrlEmpty", resourceCulture);
            }
        }
        
        internal static string ErrorDescExists {
            get {
                return ResourceManager.GetString("ErrorDescExists", resourceCulture);
            }
        }
        
        internal static string ErrorDuplicateMailAddress {
            get {
                return ResourceManager.GetString("ErrorDuplicateMailAddress", resourceCulture);
            }
        }
        
        internal static string ErrorImageSize {
            get {
                return ResourceManager.GetString("ErrorImageSize", resourceCulture);
            }
        }
        
        internal static string ErrorImapReadDays {
            get {
                return ResourceManager.GetString("ErrorImapReadDays", resourceCulture);
            }
        }
        
        internal static string ErrorInitFailedWrite {
            get {
                return ResourceManager.GetString("ErrorInitFailedWrite", resourceCulture);
            }
        }
        
        internal static string ErrorInitLog {
            get {
                return ResourceManager.GetString("ErrorInitLog", resourceCulture);
            }
        }
        
        internal static string ErrorMissingEmailPassword {
            get {
                return ResourceManager.GetString("ErrorMissingEmailPassword", resourceCulture);
            }
        }
        
        internal static string ErrorNoDaySelected {
            get {
                return ResourceManager.GetString("ErrorNoDaySelected", resourceCulture);
            }
        }
        
        internal static string ErrorNotAllFields {
            get {
                return ResourceManager.GetString("ErrorNotAllFields", resourceCulture);
            }
        }
        
        internal static string ErrorSaveAttachment {
            get {
                return ResourceManager.GetString("ErrorSaveAttachment", resourceCulture);
            }
        }
        
        internal static string ErrorSaveSettings {
            get {
                return ResourceManager.GetString("ErrorSaveSettings", resourceCulture);
            }
        }
        
        internal static string ErrorSendMail {
            get {
                return ResourceManager.GetString("ErrorSendMail", resourceCulture);
            }
        }
        
        internal static string ErrorToAndFrom {
            get {
                return ResourceManager.GetString("ErrorToAndFrom", resourceCulture);
            }
        }
        
        internal static string ErrorUpdateFailed {
            get {
                return ResourceManager.GetString("ErrorUpdateFailed", resourceCulture);
            }
        }
        
        internal static string ErrorUpdateInfo {
            get {
                return ResourceManager.GetString("ErrorUpdateInfo", resourceCulture);
            }
        }
        
        internal static string ExchangeServer {
            get {
                return ResourceManager.GetString("ExchangeServer", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string FacebookAccount {
            get {
                return ResourceManager.GetString("FacebookAccount", resourceCulture);
            }
        }
        
        internal static string FacebookDescription {
            get {
                return ResourceManager.GetString("FacebookDescription", resourceCulture);
            }
        }
        
        internal static string FacebookNewFriendRequest {
            get {
                return ResourceManager.GetString("FacebookNewFriendRequest", resourceCulture);
            }
        }
        
        internal static string FacebookStatusUpdate {
            get {
                return ResourceManager.GetString("FacebookStatusUpdate", resourceCulture);
            }
        }
        
        internal static string FacebookStreamUpdate {
            get {
                return ResourceManager.GetString("FacebookStreamUpdate", resourceCulture);
            }
        }
        
        internal static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        internal static string FeatureImapOnly {
            get {
                return ResourceManager.GetString("FeatureImapOnly", resourceCulture);
            }
        }
        
        internal static string FeedlyAccount {
            get {
                return ResourceManager.GetString("FeedlyAccount", resourceCulture);
            }
        }
        
        internal static string FeedlyDescription {
            get {
                return ResourceManager.GetString("FeedlyDescription", resourceCulture);
            }
        }
        
        internal static string FeedSubscription {
            get {
                return ResourceManager.GetString("FeedSubscription", resourceCulture);
            }
        }
        
        internal static string FeedSubscriptionDescription {
            get {
                return ResourceManager.GetString("FeedSubscriptionDescription", resourceCulture);
            }
        }
        
        internal static string FeedTitle {
            get {
                return ResourceManager.GetString("FeedTitle", resourceCulture);
            }
        }
        
        internal static string Flyout {
            get {
                return ResourceManager.GetString("Flyout", resourceCulture);
            }
        }
        
        internal static string FontBold {
            get {
                return ResourceManager.GetString("FontBold", resourceCulture);
            }
        }
        
        internal static string FontBtn {
            get {
                return ResourceManager.GetString("FontBtn", resourceCulture);
            }
        }
        
        internal static string FontNormal {
            get {
                return ResourceManager.GetString("FontNormal", resourceCulture);
            }
        }
        
        internal static string ForwardBtn {
            get {
                return ResourceManager.GetString("ForwardBtn", resourceCulture);
            }
        }
        
        internal static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string GlobalActions {
            get {
                return ResourceManager.GetString("GlobalActions", resourceCulture);
            }
        }
        
        internal static string GoogleAuth {
            get {
                return ResourceManager.GetString("GoogleAuth", resourceCulture);
            }
        }
        
        internal static string GoogleCalendarDescription {
            get {
                return ResourceManager.GetString("GoogleCalendarDescription", resourceCulture);
            }
        }
        
        internal static string GoogleContacts {
            get {
                return ResourceManager.GetString("GoogleContacts", resourceCulture);
            }
        }
        
        internal static string GoogleDocsDescription {
            get {
                return ResourceManager.GetString("GoogleDocsDescription", resourceCulture);
            }
        }
        
        internal static string GoogleGmailAtomDescription {
            get {
                return ResourceManager.GetString("GoogleGmailAtomDescription", resourceCulture);
            }
        }
        
        internal static string GoogleGmailIMAPDescription {
            get {
                return ResourceManager.GetString("GoogleGmailIMAPDescription", resourceCulture);
            }
        }
        
        internal static string GoogleMobileAccept {
            get {
                return ResourceManager.GetString("GoogleMobileAccept", resourceCulture);
            }
        }
        
        internal static string GooglePlusDescription {
            get {
                return ResourceManager.GetString("GooglePlusDescription", resourceCulture);
            }
        }
        
        internal static string GoogleReaderDescription {
            get {
                return ResourceManager.GetString("GoogleReaderDescription", resourceCulture);
            }
        }
        
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        internal static string HelpIndex {
            get {
                return ResourceManager.GetString("HelpIndex", resourceCulture);
            }
        }
        
        internal static string HelpTopics {
            get {
                return ResourceManager.GetString("HelpTopics", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is reproduced character for character from the property name, and the
        /// resource entry must carry the identical spelling for the lookup to succeed.
        /// </summary>
        internal static string HelpToubleshooting {
            get {
                return ResourceManager.GetString("HelpToubleshooting", resourceCulture);
            }
        }
        
        internal static string HotmailInfo {
            get {
                return ResourceManager.GetString("HotmailInfo", resourceCulture);
            }
        }
        
        internal static string HotmailLearnMore {
            get {
                return ResourceManager.GetString("HotmailLearnMore", resourceCulture);
            }
        }
        
        internal static string Icon {
            get {
                return ResourceManager.GetString("Icon", resourceCulture);
            }
        }
        
        internal static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }
        
        internal static string ImageCenter {
            get {
                return ResourceManager.GetString("ImageCenter", resourceCulture);
            }
        }
        
        internal static string ImageFill {
            get {
                return ResourceManager.GetString("ImageFill", resourceCulture);
            }
        }
        
        internal static string Images {
            get {
                return ResourceManager.GetString("Images", resourceCulture);
            }
        }
        
        internal static string ImageStretch {
            get {
                return ResourceManager.GetString("ImageStretch", resourceCulture);
            }
        }
        
        internal static string ImageTile {
            get {
                return ResourceManager.GetString("ImageTile", resourceCulture);
            }
        }
        
        internal static string ImapAtomInfo {
            get {
                return ResourceManager.GetString("ImapAtomInfo", resourceCulture);
            }
        }
        
        internal static string ImapInfo {
            get {
                return ResourceManager.GetString("ImapInfo", resourceCulture);
            }
        }
        
        internal static string ImapLearnEnable {
            get {
                return ResourceManager.GetString("ImapLearnEnable", resourceCulture);
            }
        }
        
        internal static string ImapPopMailDescription {
            get {
                return ResourceManager.GetString("ImapPopMailDescription", resourceCulture);
            }
        }
        
        internal static string InboxAccountInfoDisabled {
            get {
                return ResourceManager.GetString("InboxAccountInfoDisabled", resourceCulture);
            }
        }
        
        internal static string InboxAccountInfoFailed {
            get {
                return ResourceManager.GetString("InboxAccountInfoFailed", resourceCulture);
            }
        }
        
        internal static string InboxAccountInfoNone {
            get {
                return ResourceManager.GetString("InboxAccountInfoNone", resourceCulture);
            }
        }
        
        internal static string IncludeEventTypes {
            get {
                return ResourceManager.GetString("IncludeEventTypes", resourceCulture);
            }
        }
        
        internal static string IncludeInTotalUnreadCount {
            get {
                return ResourceManager.GetString("IncludeInTotalUnreadCount", resourceCulture);
            }
        }
        
        internal static string IncomingMailServer {
            get {
                return ResourceManager.GetString("IncomingMailServer", resourceCulture);
            }
        }
        
        internal static string IncorrectPassword {
            get {
                return ResourceManager.GetString("IncorrectPassword", resourceCulture);
            }
        }
        
        internal static string InfoCheckUpdates {
            get {
                return ResourceManager.GetString("InfoCheckUpdates", resourceCulture);
            }
        }
        
        internal static string InfoCheckUpdatesText {
            get {
                return ResourceManager.GetString("InfoCheckUpdatesText", resourceCulture);
            }
        }
        
        internal static string InfoEnterRegCode {
            get {
                return ResourceManager.GetString("InfoEnterRegCode", resourceCulture);
            }
        }
        
        internal static string InfoEnterRegCodeText {
            get {
                return ResourceManager.GetString("InfoEnterRegCodeText", resourceCulture);
            }
        }
        
        internal static string InfoHelpTopicsText {
            get {
                return ResourceManager.GetString("InfoHelpTopicsText", resourceCulture);
            }
        }
        
        internal static string InfoRegisterOnline {
            get {
                return ResourceManager.GetString("InfoRegisterOnline", resourceCulture);
            }
        }
        
        internal static string InfoRegisterOnlineText {
            get {
                return ResourceManager.GetString("InfoRegisterOnlineText", resourceCulture);
            }
        }
        
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        internal static string InfoWebsite {
            get {
                return ResourceManager.GetString("InfoWebsite", resourceCulture);
            }
        }
        
        internal static string InfoWebsiteText {
            get {
                return ResourceManager.GetString("InfoWebsiteText", resourceCulture);
            }
        }
        
        internal static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }
        
        internal static string InsertLink {
            get {
                return ResourceManager.GetString("InsertLink", resourceCulture);
            }
        }
        
        internal static string InsertPicture {
            get {
                return ResourceManager.GetString("InsertPicture", resourceCulture);
            }
        }
        
        internal static string InsertPictureLink {
            get {
                return ResourceManager.GetString("InsertPictureLink", resourceCulture);
            }
        }
        
        internal static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        internal static string KeepOpen {
            get {
                return ResourceManager.GetString("KeepOpen", resourceCulture);
            }
        }
        
        internal static string KeepUnread {
            get {
                return ResourceManager.GetString("KeepUnread", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label and Labels are separate keys, and each one resolves on its own through the
        /// fallback chain.
        /// </summary>
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        internal static string Labels {
            get {
                return ResourceManager.GetString("Labels", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string LanguageChange {
            get {
                return ResourceManager.GetString("LanguageChange", resourceCulture);
            }
        }
        
        internal static string LastUpdate {
            get {
                return ResourceManager.GetString("LastUpdate", resourceCulture);
            }
        }
        
        internal static string LastViewed {
            get {
                return ResourceManager.GetString("LastViewed", resourceCulture);
            }
        }
        
        internal static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        internal static string LayoutHorizontal {
            get {
                return ResourceManager.GetString("LayoutHorizontal", resourceCulture);
            }
        }
        
        internal static string LayoutVertical {
            get {
                return ResourceManager.GetString("LayoutVertical", resourceCulture);
            }
        }
        
        internal static string LimitedFunctionality {
            get {
                return ResourceManager.GetString("LimitedFunctionality", resourceCulture);
            }
        }
        
        internal static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        internal static string LinkAddress {
            get {
                return ResourceManager.GetString("LinkAddress", resourceCulture);
            }
        }
        
        internal static string ListReadMail {
            get {
                return ResourceManager.GetString("ListReadMail", resourceCulture);
            }
        }
        
        internal static string ListReadMailDays {
            get {
                return ResourceManager.GetString("ListReadMailDays", resourceCulture);
            }
        }
        
        internal static string ListUnreadMailDays {
            get {
                return ResourceManager.GetString("ListUnreadMailDays", resourceCulture);
            }
        }
        
        internal static string LoadFromFileBtn {
            get {
                return ResourceManager.GetString("LoadFromFileBtn", resourceCulture);
            }
        }
        
        internal static string LocalRssServer {
            get {
                return ResourceManager.GetString("LocalRssServer", resourceCulture);
            }
        }
        
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        internal static string LogoutPreviousSession {
            get {
                return ResourceManager.GetString("LogoutPreviousSession", resourceCulture);
            }
        }
        
        internal static string MailDontExist {
            get {
                return ResourceManager.GetString("MailDontExist", resourceCulture);
            }
        }
        
        internal static string MailExist {
            get {
                return ResourceManager.GetString("MailExist", resourceCulture);
            }
        }
        
        internal static string MailSettings {
            get {
                return ResourceManager.GetString("MailSettings", resourceCulture);
            }
        }
        
        internal static string MailViewHtml {
            get {
                return ResourceManager.GetString("MailViewHtml", resourceCulture);
            }
        }
        
        internal static string MailViewHtmlAutoImg {
            get {
                return ResourceManager.GetString("MailViewHtmlAutoImg", resourceCulture);
            }
        }
        
        internal static string MailViewText {
            get {
                return ResourceManager.GetString("MailViewText", resourceCulture);
            }
        }
        
        internal static string MAPIAutoSend {
            get {
                return ResourceManager.GetString("MAPIAutoSend", resourceCulture);
            }
        }
        
        internal static string MAPIExitAfterRequest {
            get {
                return ResourceManager.GetString("MAPIExitAfterRequest", resourceCulture);
            }
        }
        
        internal static string MarkReadBtn {
            get {
                return ResourceManager.GetString("MarkReadBtn", resourceCulture);
            }
        }
        
        internal static string MarkSpamBtn {
            get {
                return ResourceManager.GetString("MarkSpamBtn", resourceCulture);
            }
        }
        
        internal static string MarkUnreadBtn {
            get {
                return ResourceManager.GetString("MarkUnreadBtn", resourceCulture);
            }
        }
        
        internal static string MatchAll {
            get {
                return ResourceManager.GetString("MatchAll", resourceCulture);
            }
        }
        
        internal static string MatchOne {
            get {
                return ResourceManager.GetString("MatchOne", resourceCulture);
            }
        }
        
        internal static string MaxMessagesDownload {
            get {
                return ResourceManager.GetString("MaxMessagesDownload", resourceCulture);
            }
        }
        
        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        internal static string MicrosoftCalendarAccount {
            get {
                return ResourceManager.GetString("MicrosoftCalendarAccount", resourceCulture);
            }
        }
        
        internal static string MicrosoftExchangeDescription {
            get {
                return ResourceManager.GetString("MicrosoftExchangeDescription", resourceCulture);
            }
        }
        
        internal static string MicrosoftOutlookImapDescription {
            get {
                return ResourceManager.GetString("MicrosoftOutlookImapDescription", resourceCulture);
            }
        }
        
        internal static string MicrosoftOutlookPopDescription {
            get {
                return ResourceManager.GetString("MicrosoftOutlookPopDescription", resourceCulture);
            }
        }
        
        internal static string MicrosoftSkyDriveDescription {
            get {
                return ResourceManager.GetString("MicrosoftSkyDriveDescription", resourceCulture);
            }
        }
        
        internal static string ModifiedBy {
            get {
                return ResourceManager.GetString("ModifiedBy", resourceCulture);
            }
        }
        
        internal static string MoveBtn {
            get {
                return ResourceManager.GetString("MoveBtn", resourceCulture);
            }
        }
        
        internal static string MoveDown {
            get {
                return ResourceManager.GetString("MoveDown", resourceCulture);
            }
        }
        
        internal static string MoveUp {
            get {
                return ResourceManager.GetString("MoveUp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name matches the key literal; resolution follows the same per-read
        /// GetString path as every other entry.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string NoAccountSelected {
            get {
                return ResourceManager.GetString("NoAccountSelected", resourceCulture);
            }
        }
        
        internal static string NoBody {
            get {
                return ResourceManager.GetString("NoBody", resourceCulture);
            }
        }
        
        internal static string NoBtn {
            get {
                return ResourceManager.GetString("NoBtn", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NoSubject {
            get {
                return ResourceManager.GetString("NoSubject", resourceCulture);
            }
        }
        
        internal static string NoSubjectCaption {
            get {
                return ResourceManager.GetString("NoSubjectCaption", resourceCulture);
            }
        }
        
        internal static string Notification {
            get {
                return ResourceManager.GetString("Notification", resourceCulture);
            }
        }
        
        internal static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }
        
        internal static string NotificationsDisabled {
            get {
                return ResourceManager.GetString("NotificationsDisabled", resourceCulture);
            }
        }
        
        internal static string NotifyAboutActivities {
            get {
                return ResourceManager.GetString("NotifyAboutActivities", resourceCulture);
            }
        }
        
        internal static string NoTo {
            get {
                return ResourceManager.GetString("NoTo", resourceCulture);
            }
        }
        
        internal static string NotRegistered {
            get {
                return ResourceManager.GetString("NotRegistered", resourceCulture);
            }
        }
        
        internal static string NotRegisteredInfo {
            get {
                return ResourceManager.GetString("NotRegisteredInfo", resourceCulture);
            }
        }
        
        internal static string NoUpdatesAvailable {
            get {
                return ResourceManager.GetString("NoUpdatesAvailable", resourceCulture);
            }
        }
        
        internal static string OkBtn {
            get {
                return ResourceManager.GetString("OkBtn", resourceCulture);
            }
        }
        
        internal static string OnlyOneAccount {
            get {
                return ResourceManager.GetString("OnlyOneAccount", resourceCulture);
            }
        }
        
        internal static string OnNotification {
            get {
                return ResourceManager.GetString("OnNotification", resourceCulture);
            }
        }
        
        internal static string OpenBtn {
            get {
                return ResourceManager.GetString("OpenBtn", resourceCulture);
            }
        }
        
        internal static string OpenInGmailNotifierPro {
            get {
                return ResourceManager.GetString("OpenInGmailNotifierPro", resourceCulture);
            }
        }
        
        internal static string OpenInWebBrowser {
            get {
                return ResourceManager.GetString("OpenInWebBrowser", resourceCulture);
            }
        }
        
        internal static string OperationFailed {
            get {
                return ResourceManager.GetString("OperationFailed", resourceCulture);
            }
        }
        
        internal static string OperationSuccessful {
            get {
                return ResourceManager.GetString("OperationSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is only a display string; nothing in this class ties it to any
        /// comparison logic elsewhere.
        /// </summary>
        internal static string OperatorEquals {
            get {
                return ResourceManager.GetString("OperatorEquals", resourceCulture);
            }
        }
        
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        internal static string OutgoingMailServer {
            get {
                return ResourceManager.GetString("OutgoingMailServer", resourceCulture);
            }
        }
        
        internal static string OwnerName {
            get {
                return ResourceManager.GetString("OwnerName", resourceCulture);
            }
        }
        
        internal static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PasswordNotMatch {
            get {
                return ResourceManager.GetString("PasswordNotMatch", resourceCulture);
            }
        }
        
        internal static string PasswordProtection {
            get {
                return ResourceManager.GetString("PasswordProtection", resourceCulture);
            }
        }
        
        internal static string PasteBtn {
            get {
                return ResourceManager.GetString("PasteBtn", resourceCulture);
            }
        }
        
        internal static string People {
            get {
                return ResourceManager.GetString("People", resourceCulture);
            }
        }
        
        internal static string PleaseRegister {
            get {
                return ResourceManager.GetString("PleaseRegister", resourceCulture);
            }
        }
        
        internal static string PopupCurrentMail {
            get {
                return ResourceManager.GetString("PopupCurrentMail", resourceCulture);
            }
        }
        
        internal static string PopupLayoutBtnActions {
            get {
                return ResourceManager.GetString("PopupLayoutBtnActions", resourceCulture);
            }
        }
        
        internal static string PopupLayoutBtnClose {
            get {
                return ResourceManager.GetString("PopupLayoutBtnClose", resourceCulture);
            }
        }
        
        internal static string PopupLayoutBtnMove {
            get {
                return ResourceManager.GetString("PopupLayoutBtnMove", resourceCulture);
            }
        }
        
        internal static string PopupLayoutBtnNext {
            get {
                return ResourceManager.GetString("PopupLayoutBtnNext", resourceCulture);
            }
        }
        
        internal static string PopupLayoutBtnPrevious {
            get {
                return ResourceManager.GetString("PopupLayoutBtnPrevious", resourceCulture);
            }
        }
        
        internal static string PopupLocationBottomLeft {
            get {
                return ResourceManager.GetString("PopupLocationBottomLeft", resourceCulture);
            }
        }
        
        internal static string PopupLocationBottomRight {
            get {
                return ResourceManager.GetString("PopupLocationBottomRight", resourceCulture);
            }
        }
        
        internal static string PopupLocationTopLeft {
            get {
                return ResourceManager.GetString("PopupLocationTopLeft", resourceCulture);
            }
        }
        
        internal static string PopupLocationTopRight {
            get {
                return ResourceManager.GetString("PopupLocationTopRight", resourceCulture);
            }
        }
        
        internal static string PopupLocationUserDefined {
            get {
                return ResourceManager.GetString("PopupLocationUserDefined", resourceCulture);
            }
        }
        
        internal static string PopupShapeMoreRounded {
            get {
                return ResourceManager.GetString("PopupShapeMoreRounded", resourceCulture);
            }
        }
        
        internal static string PopupShapeRound {
            get {
                return ResourceManager.GetString("PopupShapeRound", resourceCulture);
            }
        }
        
        internal static string PopupShapeSquare {
            get {
                return ResourceManager.GetString("PopupShapeSquare", resourceCulture);
            }
        }
        
        internal static string PopupSizeCompact {
            get {
                return ResourceManager.GetString("PopupSizeCompact", resourceCulture);
            }
        }
        
        internal static string PopupSizeFull {
            get {
                return ResourceManager.GetString("PopupSizeFull", resourceCulture);
            }
        }
        
        internal static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        internal static string PortAndSecurityDescription {
            get {
                return ResourceManager.GetString("PortAndSecurityDescription", resourceCulture);
            }
        }
        
        internal static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        internal static string PrintBtn {
            get {
                return ResourceManager.GetString("PrintBtn", resourceCulture);
            }
        }
        
        internal static string PriorityHigh {
            get {
                return ResourceManager.GetString("PriorityHigh", resourceCulture);
            }
        }
        
        internal static string PriorityLow {
            get {
                return ResourceManager.GetString("PriorityLow", resourceCulture);
            }
        }
        
        internal static string ProtectAll {
            get {
                return ResourceManager.GetString("ProtectAll", resourceCulture);
            }
        }
        
        internal static string ProtectSettings {
            get {
                return ResourceManager.GetString("ProtectSettings", resourceCulture);
            }
        }
        
        internal static string Published {
            get {
                return ResourceManager.GetString("Published", resourceCulture);
            }
        }
        
        internal static string ReadOnlyAccounts {
            get {
                return ResourceManager.GetString("ReadOnlyAccounts", resourceCulture);
            }
        }
        
        internal static string ReAuthenticate {
            get {
                return ResourceManager.GetString("ReAuthenticate", resourceCulture);
            }
        }
        
        internal static string Received {
            get {
                return ResourceManager.GetString("Received", resourceCulture);
            }
        }
        
        internal static string Registered {
            get {
                return ResourceManager.GetString("Registered", resourceCulture);
            }
        }
        
        internal static string RegisteredInfo {
            get {
                return ResourceManager.GetString("RegisteredInfo", resourceCulture);
            }
        }
        
        internal static string Registration {
            get {
                return ResourceManager.GetString("Registration", resourceCulture);
            }
        }
        
        internal static string RegistrationNOK {
            get {
                return ResourceManager.GetString("RegistrationNOK", resourceCulture);
            }
        }
        
        internal static string RegistrationOK {
            get {
                return ResourceManager.GetString("RegistrationOK", resourceCulture);
            }
        }
        
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        internal static string RemoveStarBtn {
            get {
                return ResourceManager.GetString("RemoveStarBtn", resourceCulture);
            }
        }
        
        internal static string ReplyAllBtn {
            get {
                return ResourceManager.GetString("ReplyAllBtn", resourceCulture);
            }
        }
        
        internal static string ReplyBtn {
            get {
                return ResourceManager.GetString("ReplyBtn", resourceCulture);
            }
        }
        
        internal static string ReplyStyleMultiLine {
            get {
                return ResourceManager.GetString("ReplyStyleMultiLine", resourceCulture);
            }
        }
        
        internal static string ReplyStyleSingleLine {
            get {
                return ResourceManager.GetString("ReplyStyleSingleLine", resourceCulture);
            }
        }
        
        internal static string ResetBtn {
            get {
                return ResourceManager.GetString("ResetBtn", resourceCulture);
            }
        }
        
        internal static string RestrictionText {
            get {
                return ResourceManager.GetString("RestrictionText", resourceCulture);
            }
        }
        
        internal static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }
        
        internal static string Run {
            get {
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }
        
        internal static string SaveBtn {
            get {
                return ResourceManager.GetString("SaveBtn", resourceCulture);
            }
        }
        
        internal static string SaveToFileBtn {
            get {
                return ResourceManager.GetString("SaveToFileBtn", resourceCulture);
            }
        }
        
        internal static string ScheduleAllDisabled {
            get {
                return ResourceManager.GetString("ScheduleAllDisabled", resourceCulture);
            }
        }
        
        internal static string ScheduleNotificationsDisabled {
            get {
                return ResourceManager.GetString("ScheduleNotificationsDisabled", resourceCulture);
            }
        }
        
        internal static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup key equals the property name exactly, so the resource entry must match this
        /// spelling for a non-null result.
        /// </summary>
        internal static string SelecteAllBtn {
            get {
                return ResourceManager.GetString("SelecteAllBtn", resourceCulture);
            }
        }
        
        internal static string SelectFolders {
            get {
                return ResourceManager.GetString("SelectFolders", resourceCulture);
            }
        }
        
        internal static string SelectLanguage {
            get {
                return ResourceManager.GetString("SelectLanguage", resourceCulture);
            }
        }
        
        internal static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        internal static string SenderIdentities {
            get {
                return ResourceManager.GetString("SenderIdentities", resourceCulture);
            }
        }
        
        internal static string SenderIdentity {
            get {
                return ResourceManager.GetString("SenderIdentity", resourceCulture);
            }
        }
        
        internal static string SenderIdentityInfo {
            get {
                return ResourceManager.GetString("SenderIdentityInfo", resourceCulture);
            }
        }
        
        internal static string SendMailConfirmation {
            get {
                return ResourceManager.GetString("SendMailConfirmation", resourceCulture);
            }
        }
        
        internal static string SendShortcut {
            get {
                return ResourceManager.GetString("SendShortcut", resourceCulture);
            }
        }
        
        internal static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        internal static string ServerAddress {
            get {
                return ResourceManager.GetString("ServerAddress", resourceCulture);
            }
        }
        
        internal static string ServerVersion {
            get {
                return ResourceManager.GetString("ServerVersion", resourceCulture);
            }
        }
        
        internal static string SetDefaultBtn {
            get {
                return ResourceManager.GetString("SetDefaultBtn", resourceCulture);
            }
        }
        
        internal static string SetTheme {
            get {
                return ResourceManager.GetString("SetTheme", resourceCulture);
            }
        }
        
        internal static string ShortcutKeyInfo {
            get {
                return ResourceManager.GetString("ShortcutKeyInfo", resourceCulture);
            }
        }
        
        internal static string ShortcutKeyProperties {
            get {
                return ResourceManager.GetString("ShortcutKeyProperties", resourceCulture);
            }
        }
        
        internal static string ShortcutKeys {
            get {
                return ResourceManager.GetString("ShortcutKeys", resourceCulture);
            }
        }
        
        internal static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }
        
        internal static string ShowAccounts {
            get {
                return ResourceManager.GetString("ShowAccounts", resourceCulture);
            }
        }
        
        internal static string ShowAsAdditionalIconInNotificationArea {
            get {
                return ResourceManager.GetString("ShowAsAdditionalIconInNotificationArea", resourceCulture);
            }
        }
        
        internal static string ShowBcc {
            get {
                return ResourceManager.GetString("ShowBcc", resourceCulture);
            }
        }
        
        internal static string ShowDisclaimer {
            get {
                return ResourceManager.GetString("ShowDisclaimer", resourceCulture);
            }
        }
        
        internal static string ShowFlyout {
            get {
                return ResourceManager.GetString("ShowFlyout", resourceCulture);
            }
        }
        
        internal static string ShowMain {
            get {
                return ResourceManager.GetString("ShowMain", resourceCulture);
            }
        }
        
        internal static string ShowMore {
            get {
                return ResourceManager.GetString("ShowMore", resourceCulture);
            }
        }
        
        internal static string ShowSendMailConfirmation {
            get {
                return ResourceManager.GetString("ShowSendMailConfirmation", resourceCulture);
            }
        }
        
        internal static string SideBottom {
            get {
                return ResourceManager.GetString("SideBottom", resourceCulture);
            }
        }
        
        internal static string SideLeft {
            get {
                return ResourceManager.GetString("SideLeft", resourceCulture);
            }
        }
        
        internal static string SideRight {
            get {
                return ResourceManager.GetString("SideRight", resourceCulture);
            }
        }
        
        internal static string SideTop {
            get {
                return ResourceManager.GetString("SideTop", resourceCulture);
            }
        }
        
        internal static string Signature {
            get {
                return ResourceManager.GetString("Signature", resourceCulture);
            }
        }
        
        internal static string Signatures {
            get {
                return ResourceManager.GetString("Signatures", resourceCulture);
            }
        }
        
        internal static string SingleClick {
            get {
                return ResourceManager.GetString("SingleClick", resourceCulture);
            }
        }
        
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        internal static string SkyDriveAccount {
            get {
                return ResourceManager.GetString("SkyDriveAccount", resourceCulture);
            }
        }
        
        internal static string SmtpServer {
            get {
                return ResourceManager.GetString("SmtpServer", resourceCulture);
            }
        }
        
        internal static string Snooze {
            get {
                return ResourceManager.GetString("Snooze", resourceCulture);
            }
        }
        
        internal static string SortAlphabetically {
            get {
                return ResourceManager.GetString("SortAlphabetically", resourceCulture);
            }
        }
        
        internal static string SortNewFirst {
            get {
                return ResourceManager.GetString("SortNewFirst", resourceCulture);
            }
        }
        
        internal static string SortOldFirst {
            get {
                return ResourceManager.GetString("SortOldFirst", resourceCulture);
            }
        }
        
        internal static string SoundNotification {
            get {
                return ResourceManager.GetString("SoundNotification", resourceCulture);
            }
        }
        
        internal static string SpamConfirmation {
            get {
                return ResourceManager.GetString("SpamConfirmation", resourceCulture);
            }
        }
        
        internal static string SpecificAccount {
            get {
                return ResourceManager.GetString("SpecificAccount", resourceCulture);
            }
        }
        
        internal static string StartsWith {
            get {
                return ResourceManager.GetString("StartsWith", resourceCulture);
            }
        }
        
        internal static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        internal static string StillRunning {
            get {
                return ResourceManager.GetString("StillRunning", resourceCulture);
            }
        }
        
        internal static string StopScrollLockBlink {
            get {
                return ResourceManager.GetString("StopScrollLockBlink", resourceCulture);
            }
        }
        
        internal static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        internal static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }
        
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        /// <summary>
        /// These time-related entries are plain string lookups. Any composition with numbers
        /// happens wherever they are read, not here.
        /// </summary>
        internal static string TimeDays {
            get {
                return ResourceManager.GetString("TimeDays", resourceCulture);
            }
        }
        
        internal static string TimeDaysLeft {
            get {
                return ResourceManager.GetString("TimeDaysLeft", resourceCulture);
            }
        }
        
        internal static string TimeDaysOverdue {
            get {
                return ResourceManager.GetString("TimeDaysOverdue", resourceCulture);
            }
        }
        
        internal static string TimeFrom {
            get {
                return ResourceManager.GetString("TimeFrom", resourceCulture);
            }
        }
        
        internal static string TimeHours {
            get {
                return ResourceManager.GetString("TimeHours", resourceCulture);
            }
        }
        
        internal static string TimeHoursLeft {
            get {
                return ResourceManager.GetString("TimeHoursLeft", resourceCulture);
            }
        }
        
        internal static string TimeHoursOverdue {
            get {
                return ResourceManager.GetString("TimeHoursOverdue", resourceCulture);
            }
        }
        
        internal static string TimeInterval {
            get {
                return ResourceManager.GetString("TimeInterval", resourceCulture);
            }
        }
        
        internal static string TimeMinutes {
            get {
                return ResourceManager.GetString("TimeMinutes", resourceCulture);
            }
        }
        
        internal static string TimeMinutesLeft {
            get {
                return ResourceManager.GetString("TimeMinutesLeft", resourceCulture);
            }
        }
        
        internal static string TimeMinutesOverdue {
            get {
                return ResourceManager.GetString("TimeMinutesOverdue", resourceCulture);
            }
        }
        
        internal static string TimeNow {
            get {
                return ResourceManager.GetString("TimeNow", resourceCulture);
            }
        }
        
        internal static string TimeOneDay {
            get {
                return ResourceManager.GetString("TimeOneDay", resourceCulture);
            }
        }
        
        internal static string TimeOneDayLeft {
            get {
                return ResourceManager.GetString("TimeOneDayLeft", resourceCulture);
            }
        }
        
        internal static string TimeOneDayOverdue {
            get {
                return ResourceManager.GetString("TimeOneDayOverdue", resourceCulture);
            }
        }
        
        internal static string TimeOneHour {
            get {
                return ResourceManager.GetString("TimeOneHour", resourceCulture);
            }
        }
        
        internal static string TimeOneHourLeft {
            get {
                return ResourceManager.GetString("TimeOneHourLeft", resourceCulture);
            }
        }
        
        internal static string TimeOneHourOverdue {
            get {
                return ResourceManager.GetString("TimeOneHourOverdue", resourceCulture);
            }
        }
        
        internal static string TimeOneMinuteLeft {
            get {
                return ResourceManager.GetString("TimeOneMinuteLeft", resourceCulture);
            }
        }
        
        internal static string TimeOneMinuteOverdue {
            get {
                return ResourceManager.GetString("TimeOneMinuteOverdue", resourceCulture);
            }
        }
        
        internal static string TimeShortHours {
            get {
                return ResourceManager.GetString("TimeShortHours", resourceCulture);
            }
        }
        
        internal static string TimeShortHoursMinutes {
            get {
                return ResourceManager.GetString("TimeShortHoursMinutes", resourceCulture);
            }
        }
        
        internal static string TimeShortMinutes {
            get {
                return ResourceManager.GetString("TimeShortMinutes", resourceCulture);
            }
        }
        
        internal static string TimeShortSeconds {
            get {
                return ResourceManager.GetString("TimeShortSeconds", resourceCulture);
            }
        }
        
        internal static string TimeTo {
            get {
                return ResourceManager.GetString("TimeTo", resourceCulture);
            }
        }
        
        internal static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        internal static string ToolTipGoogleNewsText {
            get {
                return ResourceManager.GetString("ToolTipGoogleNewsText", resourceCulture);
            }
        }
        
        internal static string ToolTipOwnerName {
            get {
                return ResourceManager.GetString("ToolTipOwnerName", resourceCulture);
            }
        }
        
        internal static string ToolTipOwnerNameText {
            get {
                return ResourceManager.GetString("ToolTipOwnerNameText", resourceCulture);
            }
        }
        
        internal static string ToolTipPasswordSecurity {
            get {
                return ResourceManager.GetString("ToolTipPasswordSecurity", resourceCulture);
            }
        }
        
        internal static string ToolTipPasswordSecurityText {
            get {
                return ResourceManager.GetString("ToolTipPasswordSecurityText", resourceCulture);
            }
        }
        
        internal static string ToolTipScheduleInfo {
            get {
                return ResourceManager.GetString("ToolTipScheduleInfo", resourceCulture);
            }
        }
        
        internal static string ToolTipScheduleInfoText {
            get {
                return ResourceManager.GetString("ToolTipScheduleInfoText", resourceCulture);
            }
        }
        
        internal static string ToolTipScrollLockInfo {
            get {
                return ResourceManager.GetString("ToolTipScrollLockInfo", resourceCulture);
            }
        }
        
        internal static string ToolTipScrollLockInfoText {
            get {
                return ResourceManager.GetString("ToolTipScrollLockInfoText", resourceCulture);
            }
        }
        
        internal static string ToolTipThemeInfo {
            get {
                return ResourceManager.GetString("ToolTipThemeInfo", resourceCulture);
            }
        }
        
        internal static string ToolTipThemeInfoText {
            get {
                return ResourceManager.GetString("ToolTipThemeInfoText", resourceCulture);
            }
        }
        
        internal static string TooltipUpgradeInfo {
            get {
                return ResourceManager.GetString("TooltipUpgradeInfo", resourceCulture);
            }
        }
        
        internal static string TooltipUpgradeInfoText {
            get {
                return ResourceManager.GetString("TooltipUpgradeInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup key equals the property name exactly, so the resource entry must match this
        /// spelling for a non-null result.
        /// </summary>
        internal static string Transparancy {
            get {
                return ResourceManager.GetString("Transparancy", resourceCulture);
            }
        }
        
        internal static string Troubleshooting {
            get {
                return ResourceManager.GetString("Troubleshooting", resourceCulture);
            }
        }
        
        internal static string TwitterAccount {
            get {
                return ResourceManager.GetString("TwitterAccount", resourceCulture);
            }
        }
        
        internal static string TwitterAuthentication {
            get {
                return ResourceManager.GetString("TwitterAuthentication", resourceCulture);
            }
        }
        
        internal static string TwitterDescription {
            get {
                return ResourceManager.GetString("TwitterDescription", resourceCulture);
            }
        }
        
        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        internal static string UnreadItems {
            get {
                return ResourceManager.GetString("UnreadItems", resourceCulture);
            }
        }
        
        internal static string UnreadMail {
            get {
                return ResourceManager.GetString("UnreadMail", resourceCulture);
            }
        }
        
        internal static string UnselectAll {
            get {
                return ResourceManager.GetString("UnselectAll", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string UpdatedVersionAvailable {
            get {
                return ResourceManager.GetString("UpdatedVersionAvailable", resourceCulture);
            }
        }
        
        internal static string UpgradeAndRestart {
            get {
                return ResourceManager.GetString("UpgradeAndRestart", resourceCulture);
            }
        }
        
        internal static string UpgradeCurrentVersion {
            get {
                return ResourceManager.GetString("UpgradeCurrentVersion", resourceCulture);
            }
        }
        
        internal static string UpgradeLatestVersion {
            get {
                return ResourceManager.GetString("UpgradeLatestVersion", resourceCulture);
            }
        }
        
        internal static string UpgradeNeedAdmin {
            get {
                return ResourceManager.GetString("UpgradeNeedAdmin", resourceCulture);
            }
        }
        
        internal static string UpgradeNoAutomatic {
            get {
                return ResourceManager.GetString("UpgradeNoAutomatic", resourceCulture);
            }
        }
        
        internal static string UpgradeVisitWebsite {
            get {
                return ResourceManager.GetString("UpgradeVisitWebsite", resourceCulture);
            }
        }
        
        internal static string UpgradingGNP {
            get {
                return ResourceManager.GetString("UpgradingGNP", resourceCulture);
            }
        }
        
        internal static string UseAuthentication {
            get {
                return ResourceManager.GetString("UseAuthentication", resourceCulture);
            }
        }
        
        internal static string UseCustomSMTP {
            get {
                return ResourceManager.GetString("UseCustomSMTP", resourceCulture);
            }
        }
        
        internal static string UseGmailSignature {
            get {
                return ResourceManager.GetString("UseGmailSignature", resourceCulture);
            }
        }
        
        internal static string UseGNP {
            get {
                return ResourceManager.GetString("UseGNP", resourceCulture);
            }
        }
        
        internal static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        internal static string VerifyPassword {
            get {
                return ResourceManager.GetString("VerifyPassword", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string ViewAttachmentsBtn {
            get {
                return ResourceManager.GetString("ViewAttachmentsBtn", resourceCulture);
            }
        }
        
        internal static string ViewBtn {
            get {
                return ResourceManager.GetString("ViewBtn", resourceCulture);
            }
        }
        
        internal static string Visible {
            get {
                return ResourceManager.GetString("Visible", resourceCulture);
            }
        }
        
        internal static string WarnEmptyMail {
            get {
                return ResourceManager.GetString("WarnEmptyMail", resourceCulture);
            }
        }
        
        internal static string WebBrowser {
            get {
                return ResourceManager.GetString("WebBrowser", resourceCulture);
            }
        }
        
        internal static string WebSiteUrl {
            get {
                return ResourceManager.GetString("WebSiteUrl", resourceCulture);
            }
        }
        
        internal static string WebSiteUrlDescription {
            get {
                return ResourceManager.GetString("WebSiteUrlDescription", resourceCulture);
            }
        }
        
        internal static string WhyRegister {
            get {
                return ResourceManager.GetString("WhyRegister", resourceCulture);
            }
        }
        
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        internal static string YahooMailDescription {
            get {
                return ResourceManager.GetString("YahooMailDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last entry behaves like all the others: a culture-aware, per-read lookup through the
        /// shared manager, returning null only when no table in the fallback chain defines the key.
        /// </summary>
        internal static string YesBtn {
            get {
                return ResourceManager.GetString("YesBtn", resourceCulture);
            }
        }
    }
}
