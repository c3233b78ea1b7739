/*
 * Holds a fixed set of 69 bitmaps in static fields, so any part of the program can fetch the same
 * image through a numbered static getter. LoadIcons fills every field in one pass from
 * ImageResources through the private setters, and no other code here writes them. Until LoadIcons
 * has run, every getter returns null, so it has to be called before the first image is needed.
 * AtomEntry in this document reads GetIcon25 when an entry asks for its alternate list image.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevComponents.DotNetBar;
using GmailNotifierPro.Properties;
using GmailNotifierPro.PluginInterface;

/// <summary>
/// All state is static, so every caller sees the same 69 references, and creating an instance adds
/// no state of its own.
/// </summary>
internal sealed class IconCache2
{
    /// <summary>
    /// There is one field for each getter and setter pair, numbered 01 to 69. Each starts as null
    /// and gets its value only from LoadIcons, which assigns every one of them. The numbers in the
    /// field names do not match the numbers of the resource methods that fill them.
    /// </summary>
    private static Bitmap _icon01;
    private static Bitmap _icon02;
    private static Bitmap _icon03;
    private static Bitmap _icon04;
    private static Bitmap _icon05;
    private static Bitmap _icon06;
    private static Bitmap _icon07;
    private static Bitmap _icon08;
    private static Bitmap _icon09;
    private static Bitmap _icon10;
    private static Bitmap _icon11;
    private static Bitmap _icon12;
    private static Bitmap _icon13;
    private static Bitmap _icon14;
    private static Bitmap _icon15;
    private static Bitmap _icon16;
    private static Bitmap _icon17;
    private static Bitmap _icon18;
    private static Bitmap _icon19;
    private static Bitmap _icon20;
    private static Bitmap _icon21;
    private static Bitmap _icon22;
    private static Bitmap _icon23;
    private static Bitmap _icon24;
    /// <summary>
    /// AtomEntry.GetNodeContent reads this through GetIcon25 when the entry's alternate image flag
    /// is true. LoadIcons fills it from ResourceBitmap151, so before loading, that list node gets a
    /// null small image.
    /// </summary>
    private static Bitmap _icon25;
    private static Bitmap _icon26;
    private static Bitmap _icon27;
    private static Bitmap _icon28;
    private static Bitmap _icon29;
    private static Bitmap _icon30;
    private static Bitmap _icon31;
    private static Bitmap _icon32;
    private static Bitmap _icon33;
    private static Bitmap _icon34;
    private static Bitmap _icon35;
    private static Bitmap _icon36;
    private static Bitmap _icon37;
    private static Bitmap _icon38;
    private static Bitmap _icon39;
    private static Bitmap _icon40;
    private static Bitmap _icon41;
    private static Bitmap _icon42;
    private static Bitmap _icon43;
    private static Bitmap _icon44;
    private static Bitmap _icon45;
    private static Bitmap _icon46;
    private static Bitmap _icon47;
    private static Bitmap _icon48;
    private static Bitmap _icon49;
    private static Bitmap _icon50;
    private static Bitmap _icon51;
    private static Bitmap _icon52;
    private static Bitmap _icon53;
    private static Bitmap _icon54;
    private static Bitmap _icon55;
    private static Bitmap _icon56;
    private static Bitmap _icon57;
    private static Bitmap _icon58;
    private static Bitmap _icon59;
    private static Bitmap _icon60;
    private static Bitmap _icon61;
    private static Bitmap _icon62;
    private static Bitmap _icon63;
    private static Bitmap _icon64;
    private static Bitmap _icon65;
    private static Bitmap _icon66;
    private static Bitmap _icon67;
    private static Bitmap _icon68;
    private static Bitmap _icon69;
    /// <summary>
    /// Creating an instance loads nothing and holds nothing. The icons appear only after the static
    /// LoadIcons call, whether or not any instance exists.
    /// </summary>
    public IconCache2()
    {
    }
    /// <summary>
    /// Returns the stored reference as it is, or null before LoadIcons. Every caller gets the same
    /// Bitmap object, so disposing it or drawing onto it changes the image for every other user of
    /// GetIcon01.
    /// </summary>
    public static Bitmap GetIcon01()
    {
        return _icon01;
    }
    /// <summary>
    /// This is private so that only LoadIcons can assign the field. The cache therefore changes
    /// only when LoadIcons runs, and a new value simply replaces the old reference.
    /// </summary>
    private static void SetIcon01(Bitmap value)
    {
        _icon01 = value;
    }
    /// <summary>
    /// Every other GetIconNN and SetIconNN pair below works exactly like the 01 pair: the getter
    /// returns the shared static reference or null, and only LoadIcons reaches the setter.
    /// </summary>
    public static Bitmap GetIcon02()
    {
        return _icon02;
    }
    private static void SetIcon02(Bitmap value)
    {
        _icon02 = value;
    }
    public static Bitmap GetIcon03()
    {
        return _icon03;
    }
    private static void SetIcon03(Bitmap value)
    {
        _icon03 = value;
    }
    public static Bitmap GetIcon04()
    {
        return _icon04;
    }
    private static void SetIcon04(Bitmap value)
    {
        _icon04 = value;
    }
    public static Bitmap GetIcon05()
    {
        return _icon05;
    }
    private static void SetIcon05(Bitmap value)
    {
        _icon05 = value;
    }
    public static Bitmap GetIcon06()
    {
        return _icon06;
    }
    private static void SetIcon06(Bitmap value)
    {
        _icon06 = value;
    }
    public static Bitmap GetIcon07()
    {
        return _icon07;
    }
    private static void SetIcon07(Bitmap value)
    {
        _icon07 = value;
    }
    public static Bitmap GetIcon08()
    {
        return _icon08;
    }
    private static void SetIcon08(Bitmap value)
    {
        _icon08 = value;
    }
    public static Bitmap GetIcon09()
    {
        return _icon09;
    }
    private static void SetIcon09(Bitmap value)
    {
        _icon09 = value;
    }
    /// <summary>
    /// After LoadIcons this returns the bitmap from ResourceBitmap030, not one numbered 10, so find
    /// the pairing in LoadIcons before replacing or renumbering an icon.
    /// </summary>
    public static Bitmap GetIcon10()
    {
        return _icon10;
    }
    private static void SetIcon10(Bitmap value)
    {
        _icon10 = value;
    }
    public static Bitmap GetIcon11()
    {
        return _icon11;
    }
    private static void SetIcon11(Bitmap value)
    {
        _icon11 = value;
    }
    public static Bitmap GetIcon12()
    {
        return _icon12;
    }
    private static void SetIcon12(Bitmap value)
    {
        _icon12 = value;
    }
    public static Bitmap GetIcon13()
    {
        return _icon13;
    }
    private static void SetIcon13(Bitmap value)
    {
        _icon13 = value;
    }
    public static Bitmap GetIcon14()
    {
        return _icon14;
    }
    private static void SetIcon14(Bitmap value)
    {
        _icon14 = value;
    }
    /// <summary>
    /// This is filled from ResourceBitmap115, while its neighbours 14 and 16 come from 041 and 043,
    /// so the resource cannot be inferred from the getter number.
    /// </summary>
    public static Bitmap GetIcon15()
    {
        return _icon15;
    }
    private static void SetIcon15(Bitmap value)
    {
        _icon15 = value;
    }
    public static Bitmap GetIcon16()
    {
        return _icon16;
    }
    private static void SetIcon16(Bitmap value)
    {
        _icon16 = value;
    }
    public static Bitmap GetIcon17()
    {
        return _icon17;
    }
    private static void SetIcon17(Bitmap value)
    {
        _icon17 = value;
    }
    public static Bitmap GetIcon18()
    {
        return _icon18;
    }
    private static void SetIcon18(Bitmap value)
    {
        _icon18 = value;
    }
    public static Bitmap GetIcon19()
    {
        return _icon19;
    }
    private static void SetIcon19(Bitmap value)
    {
        _icon19 = value;
    }
    public static Bitmap GetIcon20()
    {
        return _icon20;
    }
    private static void SetIcon20(Bitmap value)
    {
        _icon20 = value;
    }
    public static Bitmap GetIcon21()
    {
        return _icon21;
    }
    private static void SetIcon21(Bitmap value)
    {
        _icon21 = value;
    }
    public static Bitmap GetIcon22()
    {
        return _icon22;
    }
    private static void SetIcon22(Bitmap value)
    {
        _icon22 = value;
    }
    public static Bitmap GetIcon23()
    {
        return _icon23;
    }
    private static void SetIcon23(Bitmap value)
    {
        _icon23 = value;
    }
    public static Bitmap GetIcon24()
    {
        return _icon24;
    }
    private static void SetIcon24(Bitmap value)
    {
        _icon24 = value;
    }
    /// <summary>
    /// AtomEntry calls this for its alternate list image. It returns whatever ResourceBitmap151
    /// gave during LoadIcons, or null if LoadIcons has not yet run.
    /// </summary>
    public static Bitmap GetIcon25()
    {
        return _icon25;
    }
    private static void SetIcon25(Bitmap value)
    {
        _icon25 = value;
    }
    public static Bitmap GetIcon26()
    {
        return _icon26;
    }
    private static void SetIcon26(Bitmap value)
    {
        _icon26 = value;
    }
    public static Bitmap GetIcon27()
    {
        return _icon27;
    }
    private static void SetIcon27(Bitmap value)
    {
        _icon27 = value;
    }
    public static Bitmap GetIcon28()
    {
        return _icon28;
    }
    private static void SetIcon28(Bitmap value)
    {
        _icon28 = value;
    }
    public static Bitmap GetIcon29()
    {
        return _icon29;
    }
    private static void SetIcon29(Bitmap value)
    {
        _icon29 = value;
    }
    public static Bitmap GetIcon30()
    {
        return _icon30;
    }
    private static void SetIcon30(Bitmap value)
    {
        _icon30 = value;
    }
    public static Bitmap GetIcon31()
    {
        return _icon31;
    }
    private static void SetIcon31(Bitmap value)
    {
        _icon31 = value;
    }
    public static Bitmap GetIcon32()
    {
        return _icon32;
    }
    private static void SetIcon32(Bitmap value)
    {
        _icon32 = value;
    }
    public static Bitmap GetIcon33()
    {
        return _icon33;
    }
    private static void SetIcon33(Bitmap value)
    {
        _icon33 = value;
    }
    public static Bitmap GetIcon34()
    {
        return _icon34;
    }
    private static void SetIcon34(Bitmap value)
    {
        _icon34 = value;
    }
    public static Bitmap GetIcon35()
    {
        return _icon35;
    }
    private static void SetIcon35(Bitmap value)
    {
        _icon35 = value;
    }
    public static Bitmap GetIcon36()
    {
        return _icon36;
    }
    private static void SetIcon36(Bitmap value)
    {
        _icon36 = value;
    }
    public static Bitmap GetIcon37()
    {
        return _icon37;
    }
    private static void SetIcon37(Bitmap value)
    {
        _icon37 = value;
    }
    public static Bitmap GetIcon38()
    {
        return _icon38;
    }
    private static void SetIcon38(Bitmap value)
    {
        _icon38 = value;
    }
    public static Bitmap GetIcon39()
    {
        return _icon39;
    }
    private static void SetIcon39(Bitmap value)
    {
        _icon39 = value;
    }
    public static Bitmap GetIcon40()
    {
        return _icon40;
    }
    private static void SetIcon40(Bitmap value)
    {
        _icon40 = value;
    }
    /// <summary>
    /// Holds ResourceBitmap056 after loading; icons 41 to 44 take 056, 058, 057 and 059, in that
    /// order.
    /// </summary>
    public static Bitmap GetIcon41()
    {
        return _icon41;
    }
    private static void SetIcon41(Bitmap value)
    {
        _icon41 = value;
    }
    public static Bitmap GetIcon42()
    {
        return _icon42;
    }
    private static void SetIcon42(Bitmap value)
    {
        _icon42 = value;
    }
    public static Bitmap GetIcon43()
    {
        return _icon43;
    }
    private static void SetIcon43(Bitmap value)
    {
        _icon43 = value;
    }
    public static Bitmap GetIcon44()
    {
        return _icon44;
    }
    private static void SetIcon44(Bitmap value)
    {
        _icon44 = value;
    }
    public static Bitmap GetIcon45()
    {
        return _icon45;
    }
    private static void SetIcon45(Bitmap value)
    {
        _icon45 = value;
    }
    public static Bitmap GetIcon46()
    {
        return _icon46;
    }
    private static void SetIcon46(Bitmap value)
    {
        _icon46 = value;
    }
    public static Bitmap GetIcon47()
    {
        return _icon47;
    }
    private static void SetIcon47(Bitmap value)
    {
        _icon47 = value;
    }
    public static Bitmap GetIcon48()
    {
        return _icon48;
    }
    private static void SetIcon48(Bitmap value)
    {
        _icon48 = value;
    }
    public static Bitmap GetIcon49()
    {
        return _icon49;
    }
    private static void SetIcon49(Bitmap value)
    {
        _icon49 = value;
    }
    public static Bitmap GetIcon50()
    {
        return _icon50;
    }
    private static void SetIcon50(Bitmap value)
    {
        _icon50 = value;
    }
    /// <summary>
    /// Filled from ResourceBitmap098; icons 51, 52 and 53 come from 098, 105 and 108, so the steps
    /// between resource numbers are uneven.
    /// </summary>
    public static Bitmap GetIcon51()
    {
        return _icon51;
    }
    private static void SetIcon51(Bitmap value)
    {
        _icon51 = value;
    }
    public static Bitmap GetIcon52()
    {
        return _icon52;
    }
    private static void SetIcon52(Bitmap value)
    {
        _icon52 = value;
    }
    public static Bitmap GetIcon53()
    {
        return _icon53;
    }
    private static void SetIcon53(Bitmap value)
    {
        _icon53 = value;
    }
    public static Bitmap GetIcon54()
    {
        return _icon54;
    }
    private static void SetIcon54(Bitmap value)
    {
        _icon54 = value;
    }
    public static Bitmap GetIcon55()
    {
        return _icon55;
    }
    private static void SetIcon55(Bitmap value)
    {
        _icon55 = value;
    }
    public static Bitmap GetIcon56()
    {
        return _icon56;
    }
    private static void SetIcon56(Bitmap value)
    {
        _icon56 = value;
    }
    public static Bitmap GetIcon57()
    {
        return _icon57;
    }
    private static void SetIcon57(Bitmap value)
    {
        _icon57 = value;
    }
    public static Bitmap GetIcon58()
    {
        return _icon58;
    }
    private static void SetIcon58(Bitmap value)
    {
        _icon58 = value;
    }
    public static Bitmap GetIcon59()
    {
        return _icon59;
    }
    private static void SetIcon59(Bitmap value)
    {
        _icon59 = value;
    }
    public static Bitmap GetIcon60()
    {
        return _icon60;
    }
    private static void SetIcon60(Bitmap value)
    {
        _icon60 = value;
    }
    public static Bitmap GetIcon61()
    {
        return _icon61;
    }
    private static void SetIcon61(Bitmap value)
    {
        _icon61 = value;
    }
    public static Bitmap GetIcon62()
    {
        return _icon62;
    }
    private static void SetIcon62(Bitmap value)
    {
        _icon62 = value;
    }
    public static Bitmap GetIcon63()
    {
        return _icon63;
    }
    private static void SetIcon63(Bitmap value)
    {
        _icon63 = value;
    }
    public static Bitmap GetIcon64()
    {
        return _icon64;
    }
    private static void SetIcon64(Bitmap value)
    {
        _icon64 = value;
    }
    public static Bitmap GetIcon65()
    {
        return _icon65;
    }
    private static void SetIcon65(Bitmap value)
    {
        _icon65 = value;
    }
    public static Bitmap GetIcon66()
    {
        return _icon66;
    }
    private static void SetIcon66(Bitmap value)
    {
        _icon66 = value;
    }
    public static Bitmap GetIcon67()
    {
        return _icon67;
    }
    private static void SetIcon67(Bitmap value)
    {
        _icon67 = value;
    }
    public static Bitmap GetIcon68()
    {
        return _icon68;
    }
    private static void SetIcon68(Bitmap value)
    {
        _icon68 = value;
    }
    /// <summary>
    /// This is the last slot, and LoadIcons assigns it in its final statement. It is therefore set
    /// only once every earlier assignment in LoadIcons has run.
    /// </summary>
    public static Bitmap GetIcon69()
    {
        return _icon69;
    }
    private static void SetIcon69(Bitmap value)
    {
        _icon69 = value;
    }
    /// <summary>
    /// Assigns all 69 fields in order from Icon01 to Icon69, one statement each, each from one
    /// ImageResources method. It must run before any code draws these images, because until then
    /// every getter yields null. If a resource call throws, the fields after it keep their earlier
    /// values, which are null on the first load. Calling it again replaces every stored reference
    /// with whatever the resource methods return at that time.
    /// </summary>
    public static void LoadIcons()
    {
        // Only each statement fixes the pairing between slot and resource. Slots 01 to 04 take
        // 052, 054, 053 and 055, so sorting these lines by resource number would swap icons 02 and
        // 03.
        SetIcon01(ImageResources.ResourceBitmap052());
        SetIcon02(ImageResources.ResourceBitmap054());
        SetIcon03(ImageResources.ResourceBitmap053());
        SetIcon04(ImageResources.ResourceBitmap055());
        // Slot 05 takes ResourceBitmap014, well outside the 026 to 030 run used by slots 06 to 10,
        // which go 027, 029, 026, 028 and 030.
        SetIcon05(ImageResources.ResourceBitmap014());
        SetIcon06(ImageResources.ResourceBitmap027());
        SetIcon07(ImageResources.ResourceBitmap029());
        SetIcon08(ImageResources.ResourceBitmap026());
        SetIcon09(ImageResources.ResourceBitmap028());
        SetIcon10(ImageResources.ResourceBitmap030());
        SetIcon11(ImageResources.ResourceBitmap039());
        SetIcon12(ImageResources.ResourceBitmap038());
        SetIcon13(ImageResources.ResourceBitmap040());
        SetIcon14(ImageResources.ResourceBitmap041());
        // Slot 15 takes ResourceBitmap115, in the middle of the 038 to 050 run that slots 11 to 24
        // use.
        SetIcon15(ImageResources.ResourceBitmap115());
        SetIcon16(ImageResources.ResourceBitmap043());
        SetIcon17(ImageResources.ResourceBitmap042());
        SetIcon18(ImageResources.ResourceBitmap044());
        SetIcon19(ImageResources.ResourceBitmap045());
        SetIcon20(ImageResources.ResourceBitmap046());
        SetIcon21(ImageResources.ResourceBitmap048());
        SetIcon22(ImageResources.ResourceBitmap050());
        SetIcon23(ImageResources.ResourceBitmap047());
        SetIcon24(ImageResources.ResourceBitmap049());
        // Slot 25 takes ResourceBitmap151, the image AtomEntry shows when its alternate image flag
        // is true.
        SetIcon25(ImageResources.ResourceBitmap151());
        SetIcon26(ImageResources.ResourceBitmap073());
        SetIcon27(ImageResources.ResourceBitmap075());
        SetIcon28(ImageResources.ResourceBitmap072());
        SetIcon29(ImageResources.ResourceBitmap074());
        // Slots 30 to 33 take 031, 033, 032 and 034, with the same swap of the middle pair seen in
        // slots 01 to 04.
        SetIcon30(ImageResources.ResourceBitmap031());
        SetIcon31(ImageResources.ResourceBitmap033());
        SetIcon32(ImageResources.ResourceBitmap032());
        SetIcon33(ImageResources.ResourceBitmap034());
        // Slots 34 to 40 take 063, 070, 066, 067, 061, 062 and 065; no slot loads 064, 068 or 069.
        SetIcon34(ImageResources.ResourceBitmap063());
        SetIcon35(ImageResources.ResourceBitmap070());
        SetIcon36(ImageResources.ResourceBitmap066());
        SetIcon37(ImageResources.ResourceBitmap067());
        SetIcon38(ImageResources.ResourceBitmap061());
        SetIcon39(ImageResources.ResourceBitmap062());
        SetIcon40(ImageResources.ResourceBitmap065());
        SetIcon41(ImageResources.ResourceBitmap056());
        SetIcon42(ImageResources.ResourceBitmap058());
        SetIcon43(ImageResources.ResourceBitmap057());
        SetIcon44(ImageResources.ResourceBitmap059());
        SetIcon45(ImageResources.ResourceBitmap080());
        SetIcon46(ImageResources.ResourceBitmap082());
        SetIcon47(ImageResources.ResourceBitmap081());
        SetIcon48(ImageResources.ResourceBitmap083());
        // Slot 49 takes ResourceBitmap009, the lowest resource number loaded, placed between runs
        // in the 080s and 070s.
        SetIcon49(ImageResources.ResourceBitmap009());
        SetIcon50(ImageResources.ResourceBitmap078());
        SetIcon51(ImageResources.ResourceBitmap098());
        SetIcon52(ImageResources.ResourceBitmap105());
        SetIcon53(ImageResources.ResourceBitmap108());
        // Slots 54 to 57 take 181, 183, 182 and 184; the 184 at slot 57 is the highest resource
        // number loaded.
        SetIcon54(ImageResources.ResourceBitmap181());
        SetIcon55(ImageResources.ResourceBitmap183());
        SetIcon56(ImageResources.ResourceBitmap182());
        SetIcon57(ImageResources.ResourceBitmap184());
        SetIcon58(ImageResources.ResourceBitmap148());
        SetIcon59(ImageResources.ResourceBitmap150());
        SetIcon60(ImageResources.ResourceBitmap147());
        SetIcon61(ImageResources.ResourceBitmap149());
        // Slots 62 to 65 take 164, 163, 165 and 166, so here the first two are swapped rather than
        // the middle pair.
        SetIcon62(ImageResources.ResourceBitmap164());
        SetIcon63(ImageResources.ResourceBitmap163());
        SetIcon64(ImageResources.ResourceBitmap165());
        SetIcon65(ImageResources.ResourceBitmap166());
        // The final four slots take 117, 119, 116 and 118. Once slot 69 is assigned, this call has
        // written every field.
        SetIcon66(ImageResources.ResourceBitmap117());
        SetIcon67(ImageResources.ResourceBitmap119());
        SetIcon68(ImageResources.ResourceBitmap116());
        SetIcon69(ImageResources.ResourceBitmap118());
    }
}
