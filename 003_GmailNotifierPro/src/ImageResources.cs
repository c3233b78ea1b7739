/*
 * Serves images and icons stored in the assembly's embedded resources through parameterless static
 * accessors, each of which asks a shared ResourceManager for one named entry and casts the result
 * to Bitmap or Icon. The manager's base name and every entry name are strings that
 * StringDecoder.Decode produces at run time from an integer, so the integer in each accessor is
 * what ties it to an entry. The manager is built lazily on the first lookup and kept in a static
 * field. A second static field holds an optional culture that every lookup passes along. No call
 * order is required: any accessor works as the first call, and SetResourceCulture may be called at
 * any time to change what later lookups return.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

/// <summary>
/// DebuggerNonUserCode makes the debugger step over these members by default, so stepping into an
/// accessor lands back in the caller. GeneratedCode records a tool name and version string, which
/// code-analysis tools read to treat the members as tool-produced.
/// </summary>
[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ImageResources
{
    /// <summary>
    /// Null until the first GetResourceManager call, then the single manager that every accessor
    /// uses. Nothing ever resets it, so it stays in place for the rest of the process.
    /// </summary>
    private static ResourceManager resourceMan;
    /// <summary>
    /// Starts null and changes only through SetResourceCulture. When GetObject receives a null
    /// culture, ResourceManager uses the calling thread's CultureInfo.CurrentUICulture, so until
    /// this field is set, each thread sees the images for its own UI culture.
    /// </summary>
    private static CultureInfo resourceCulture;

    /// <summary>
    /// Holds and sets nothing. Every member is static, so an instance adds nothing to a lookup and
    /// callers use the class name directly.
    /// </summary>
    internal ImageResources()
    {
    }

    /// <summary>
    /// Returns the cached manager, creating it on the first call so that the decode and the
    /// construction happen once rather than on every lookup. No lock guards the check: if two
    /// threads make the first call at the same time, each may construct a manager, and later calls
    /// receive whichever one was stored last.
    /// </summary>
    internal static ResourceManager GetResourceManager()
    {
        // ReferenceEquals compares against null by reference and bypasses any equality operator,
        // which is all this lazy check needs.
        if (object.ReferenceEquals(resourceMan, null))
        {
            // The decoded base name must match an embedded resources file in the assembly that
            // contains ImageResources. ResourceManager does not look for that file when it is
            // constructed, so a mismatch shows up on the first GetObject as a
            // MissingManifestResourceException rather than here.
            ResourceManager manager = new ResourceManager(StringDecoder.Decode(-870325376), typeof(ImageResources).Assembly);
            // Storing the new manager in the field is what sends every later call down the fast
            // path, returning this same instance.
            resourceMan = manager;
        }
        return resourceMan;
    }

    /// <summary>
    /// Returns the reference last passed to SetResourceCulture, which is the same object rather
    /// than a copy. Returns null if no culture was set or if null was passed.
    /// </summary>
    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    /// Changes the culture for every later lookup, by every accessor and on every thread, because
    /// the field is static and is read at each call. Passing null restores the behaviour where each
    /// thread uses its own UI culture.
    /// </summary>
    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    /// <summary>
    /// Template for all the accessors that follow: no parameters, no local state, one lookup and
    /// one cast. Only the integer handed to StringDecoder.Decode and the cast target differ from
    /// method to method.
    /// </summary>
    internal static Bitmap ResourceBitmap001()
    {
        // GetResourceManager runs first and builds the manager if needed. Then the name is
        // decoded, and resourceCulture is read at that moment. With the culture set to fr-FR, the
        // manager tries fr-FR, then fr, then the neutral resources, and returns the first entry it
        // finds under that name.
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325332), resourceCulture);
        // The explicit cast throws InvalidCastException if the entry holds something other than a
        // Bitmap. When no culture in the fallback chain has the name, GetObject returns null and
        // the cast lets it through, so callers can receive null.
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Nothing here caches the decoded name or the returned object, so a loop that calls this
    /// accessor repeats both the decode and the resource lookup on each pass.
    /// </summary>
    internal static Bitmap ResourceBitmap002()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325306), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// The integers do not rise or fall in step with the accessor numbers. Which entry a method
    /// reads depends only on its argument, so moving or renumbering methods leaves each one reading
    /// the same entry.
    /// </summary>
    internal static Bitmap ResourceBitmap003()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325254), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// All threads share the one manager and the one culture field. A SetResourceCulture call on
    /// one thread therefore changes which culture this accessor uses on every other thread.
    /// </summary>
    internal static Bitmap ResourceBitmap004()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325272), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// If the chosen culture's resources lack this name, the manager moves down to the parent
    /// culture and then to the neutral resources. A missing localized image therefore yields the
    /// neutral one rather than null.
    /// </summary>
    internal static Bitmap ResourceBitmap005()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326241), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Bitmap derives from Image, so callers can hand the result to any API that takes an Image
    /// without a further cast.
    /// </summary>
    internal static Bitmap ResourceBitmap006()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326260), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Casts to Icon instead of Bitmap, so the entry under this name must hold an Icon object. Both
    /// are images, but a Bitmap stored here would fail the cast with InvalidCastException.
    /// </summary>
    internal static Icon ResourceIcon007()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326212), resourceCulture);
        // A null result passes through the Icon cast just as it does for bitmaps, so callers of
        // this accessor need the same null handling.
        return (Icon)obj2;
    }

    /// <summary>
    /// Back to Bitmap after the Icon accessor above. Nothing at build time checks that an entry's
    /// stored type matches the cast, so a mismatch only shows when the method runs.
    /// </summary>
    internal static Bitmap ResourceBitmap008()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326189), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// No accessor catches exceptions. A MissingManifestResourceException from the manager or an
    /// InvalidCastException from the cast reaches the caller of this method unchanged.
    /// </summary>
    internal static Bitmap ResourceBitmap009()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326180), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap010()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326157), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap011()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326146), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap012()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326118), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Entry names are resolved only at run time. If the entry this integer decodes to is renamed
    /// or removed from the resources, the build still succeeds and this method starts returning
    /// null.
    /// </summary>
    internal static Bitmap ResourceBitmap013()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870428350), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Example with resourceCulture still null: on a thread whose UI culture is de-DE, this lookup
    /// tries de-DE, then de, then the neutral resources. A thread set to ja-JP walks its own chain
    /// instead.
    /// </summary>
    internal static Bitmap ResourceBitmap014()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326095), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap015()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326111), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap016()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326054), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap017()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326065), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap018()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326023), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Takes no arguments and keeps no state of its own, so it can be called at any point without
    /// setup. Its only shared inputs are the cached manager and the culture field.
    /// </summary>
    internal static Bitmap ResourceBitmap019()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326037), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap020()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325995), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap021()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870326005), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap022()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325959), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap023()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870428477), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap024()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870428466), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// GetObject matches names case-sensitively while the manager's IgnoreCase is false, its
    /// default, and nothing here changes it. The decoded string must therefore match the entry's
    /// name exactly, including case.
    /// </summary>
    internal static Bitmap ResourceBitmap025()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325970), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap026()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325941), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap027()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325900), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap028()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325919), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap029()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325862), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap030()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325873), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap031()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325828), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap032()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325843), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap033()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325822), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap034()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325765), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// The manager loads the resource set for a culture the first time it is needed and then keeps
    /// it. The first lookup in a new culture therefore costs more than later ones, whichever
    /// accessor makes it.
    /// </summary>
    internal static Bitmap ResourceBitmap035()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324720), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap036()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324736), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap037()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324688), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap038()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324701), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap039()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324656), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap040()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324671), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap041()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324610), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap042()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324585), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap043()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324608), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap044()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324595), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// If SetResourceCulture was given CultureInfo.InvariantCulture, this lookup and every other
    /// one go straight to the neutral resources and skip any localized copies.
    /// </summary>
    internal static Bitmap ResourceBitmap045()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324570), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap046()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324517), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap047()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324536), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap048()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324485), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap049()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324502), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap050()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324451), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap051()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324428), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap052()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324447), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap053()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324398), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap054()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324385), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// The culture is read when the call happens. An image fetched before a later
    /// SetResourceCulture keeps its old version, so callers must call the accessor again to pick up
    /// the new culture.
    /// </summary>
    internal static Bitmap ResourceBitmap055()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324368), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap056()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324379), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap057()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324327), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap058()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324339), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap059()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324311), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap060()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324283), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap061()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324233), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap062()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324246), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap063()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325247), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Another Icon accessor. As with the earlier one, the entry must hold an Icon, and a caller
    /// expecting a Bitmap cannot use this result without converting it.
    /// </summary>
    internal static Icon ResourceIcon064()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325197), resourceCulture);
        // The value comes from the same manager and culture as the bitmap accessors, so a culture
        // change affects icons and bitmaps together.
        return (Icon)obj2;
    }

    internal static Bitmap ResourceBitmap065()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325215), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap066()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325165), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap067()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325183), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap068()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325121), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap069()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325102), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap070()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325120), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Third accessor returning Icon. The three Icon accessors sit among the bitmap ones, so a
    /// method's return type, not its position, tells which cast it applies.
    /// </summary>
    internal static Icon ResourceIcon071()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325062), resourceCulture);
        return (Icon)obj2;
    }

    /// <summary>
    /// Bitmap again, and from here to the end every accessor casts to Bitmap.
    /// </summary>
    internal static Bitmap ResourceBitmap072()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325082), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap073()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325040), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap074()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325054), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap075()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325004), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap076()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870325010), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap077()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324965), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap078()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324988), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// If the neutral resources cannot be found at all, the first GetObject call throws, whichever
    /// accessor makes it, because GetResourceManager itself never opens the resource file.
    /// </summary>
    internal static Bitmap ResourceBitmap079()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870399486), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap080()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324939), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap081()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324955), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap082()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324907), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap083()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324915), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap084()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324891), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap085()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324844), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap086()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324858), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap087()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324812), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap088()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324825), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap089()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324778), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap090()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324797), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap091()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324752), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// For this accessor never to return null, the neutral resources must hold an entry with this
    /// name. Localized sets only need to hold the entries they override.
    /// </summary>
    internal static Bitmap ResourceBitmap092()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870428335), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap093()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870324761), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap094()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319596), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap095()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319604), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap096()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319578), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap097()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319526), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap098()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319537), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap099()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319489), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap100()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319470), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap101()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319486), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap102()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319440), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap103()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319449), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap104()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319401), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap105()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319418), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap106()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319372), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap107()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319387), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap108()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319335), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap109()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319350), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap110()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319303), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// The manager was created with typeof(ImageResources).Assembly, so this entry is looked up in
    /// that assembly and its satellite assemblies, not in the assembly of whoever calls the method.
    /// </summary>
    internal static Bitmap ResourceBitmap111()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319280), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap112()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319285), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap113()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319238), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap114()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319259), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap115()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319206), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap116()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319222), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap117()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319200), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap118()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319138), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap119()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319108), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap120()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320126), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap121()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320077), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap122()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320068), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap123()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320085), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap124()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320041), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap125()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320053), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap126()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320005), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Changing the culture cannot make this accessor read a differently named entry. Culture only
    /// selects among localized versions of one name.
    /// </summary>
    internal static Bitmap ResourceBitmap127()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870428457), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap128()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870320021), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap129()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319977), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap130()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319999), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap131()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319949), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap132()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319966), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap133()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319955), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap134()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319932), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap135()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319873), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap136()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319891), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap137()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319858), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap138()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319809), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// The name is produced inside GetObject's argument list. An exception from
    /// StringDecoder.Decode would therefore surface after GetResourceManager has run but before any
    /// lookup starts.
    /// </summary>
    internal static Bitmap ResourceBitmap139()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319828), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap140()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319779), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap141()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319754), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap142()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319768), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap143()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319715), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap144()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319730), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap145()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319681), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap146()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319699), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap147()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319666), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap148()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319617), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap149()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319636), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap150()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318587), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap151()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318558), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap152()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318545), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap153()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318500), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap154()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318519), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap155()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318470), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap156()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318481), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap157()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318436), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap158()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318410), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap159()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318421), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap160()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318400), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap161()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318345), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap162()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318318), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap163()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318330), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap164()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318282), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap165()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318298), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap166()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318242), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// GetObject returns object, so the cast on the next line is the only point where the entry's
    /// type is checked.
    /// </summary>
    internal static Bitmap ResourceBitmap167()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870428383), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap168()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318218), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap169()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318239), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap170()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318191), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap171()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318202), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap172()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318160), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap173()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318174), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap174()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318164), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap175()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318114), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap176()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318136), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap177()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318086), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// This accessor stores nothing for reuse. A caller that needs the same image repeatedly can
    /// keep the returned reference itself.
    /// </summary>
    internal static Bitmap ResourceBitmap178()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870318108), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap179()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319082), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap180()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319104), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap181()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319054), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap182()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319044), resourceCulture);
        return (Bitmap)obj2;
    }

    internal static Bitmap ResourceBitmap183()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319058), resourceCulture);
        return (Bitmap)obj2;
    }

    /// <summary>
    /// Last accessor. A new image entry needs a method of this same form, with a Bitmap or Icon
    /// cast that matches the stored type and the integer that StringDecoder.Decode turns into the
    /// new entry's name.
    /// </summary>
    internal static Bitmap ResourceBitmap184()
    {
        object obj2 = GetResourceManager().GetObject(StringDecoder.Decode(-870319040), resourceCulture);
        return (Bitmap)obj2;
    }
}
