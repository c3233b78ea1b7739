/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ResourceStrings {
    
    /// <summary>
    /// Built on first use by GetResourceManager and then reused by every lookup.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    
    /// <summary>
    /// Null until SetCulture is called; while it is null, ResourceManager.GetString uses the
    /// current thread's CurrentUICulture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// Every member is static, so an instance carries no state.
    /// </summary>
    internal ResourceStrings() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        // The check and the assignment are not locked. Concurrent first calls may each build a
        // manager, and the one stored last is kept; all of them read the same resources.
        if (object.ReferenceEquals(resourceMan, null)) {
            // The base name must match the name of the embedded resources in this assembly.
            // Satellite assemblies for other cultures are located through the same name.
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GmailNotifierPro.Properties.LStrings", typeof(ResourceStrings).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    /// <summary>
    ///   Returns the culture used for all resource lookups of this class.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetCulture() {
        // Returns null as long as no culture has been set.
        return resourceCulture;
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture for all
    ///   resource lookups of this class.
    /// </summary>
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        // The field is static, so this changes the culture of every later GetTextNN call on every
        // thread, not only the caller's.
        resourceCulture = value;
    }
    
    internal static string GetText01() {
        // Each GetTextNN decodes its key on every call and looks it up in the shared manager with
        // resourceCulture. It returns null when no resource has that key, after falling back
        // through parent cultures to the neutral resources.
        return GetResourceManager().GetString(StringDecoder.Decode(-870323172), resourceCulture);
    }
    
    internal static string GetText02() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323188), resourceCulture);
    }
    
    internal static string GetText03() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323166), resourceCulture);
    }
    
    internal static string GetText04() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323108), resourceCulture);
    }
    
    internal static string GetText05() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323080), resourceCulture);
    }
    
    internal static string GetText06() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323050), resourceCulture);
    }
    
    internal static string GetText07() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323064), resourceCulture);
    }
    
    internal static string GetText08() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323030), resourceCulture);
    }
    
    internal static string GetText09() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870323003), resourceCulture);
    }
    
    internal static string GetText10() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322973), resourceCulture);
    }
    
    internal static string GetText11() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322915), resourceCulture);
    }
    
    /// <summary>
    /// The text comes back exactly as stored, so any placeholders or '&amp;' markers are left for
    /// the caller to handle.
    /// </summary>
    internal static string GetText12() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322887), resourceCulture);
    }
    
    internal static string GetText13() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322853), resourceCulture);
    }
    
    internal static string GetText14() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322826), resourceCulture);
    }
    
    internal static string GetText15() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322790), resourceCulture);
    }
    
    internal static string GetText16() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322761), resourceCulture);
    }
    
    internal static string GetText17() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322770), resourceCulture);
    }
    
    internal static string GetText18() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322724), resourceCulture);
    }
    
    internal static string GetText19() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322739), resourceCulture);
    }
    
    internal static string GetText20() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870322710), resourceCulture);
    }
    
    internal static string GetText21() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325739), resourceCulture);
    }
    
    internal static string GetText22() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325754), resourceCulture);
    }
    
    /// <summary>
    /// A missing key does not throw here. GetString throws MissingManifestResourceException only
    /// when no resources under the base name can be found at all.
    /// </summary>
    internal static string GetText23() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325697), resourceCulture);
    }
    
    internal static string GetText24() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325680), resourceCulture);
    }
    
    internal static string GetText25() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325690), resourceCulture);
    }
    
    internal static string GetText26() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325644), resourceCulture);
    }
    
    internal static string GetText27() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325650), resourceCulture);
    }
    
    internal static string GetText28() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325632), resourceCulture);
    }
    
    internal static string GetText29() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325583), resourceCulture);
    }
    
    internal static string GetText30() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325594), resourceCulture);
    }
    
    internal static string GetText31() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325547), resourceCulture);
    }
    
    internal static string GetText32() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870423756), resourceCulture);
    }
    
    internal static string GetText33() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325568), resourceCulture);
    }
    
    /// <summary>
    /// Only the manager is cached. The key is decoded again on each call, and a SetCulture call
    /// between two calls can change the text returned.
    /// </summary>
    internal static string GetText34() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325520), resourceCulture);
    }
    
    internal static string GetText35() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325534), resourceCulture);
    }
    
    internal static string GetText36() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325478), resourceCulture);
    }
    
    internal static string GetText37() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325451), resourceCulture);
    }
    
    internal static string GetText38() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325424), resourceCulture);
    }
    
    internal static string GetText39() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325426), resourceCulture);
    }
    
    internal static string GetText40() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870423764), resourceCulture);
    }
    
    internal static string GetText41() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870412557), resourceCulture);
    }
    
    internal static string GetText42() {
        return GetResourceManager().GetString(StringDecoder.Decode(-870325402), resourceCulture);
    }
    
    internal static string GetText43() {
        // Like every getter above, a first call triggers creation of the shared resource manager
        // if no earlier lookup has done so.
        return GetResourceManager().GetString(StringDecoder.Decode(-870325360), resourceCulture);
    }
}
