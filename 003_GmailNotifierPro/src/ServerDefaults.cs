/*
 * Default settings in static fields: three decoded host strings, two decoded mail file extensions
 * and the standard port numbers for each mail protocol.
 */
using System.Collections.Generic;

internal sealed class ServerDefaults
{
    public static string[] serverHosts = new string[]
    {
        StringDecoder.Decode(-870402242),
        StringDecoder.Decode(-870394519),
        StringDecoder.Decode(-870402268)
    };

    /// <summary>
    /// Plain and TLS ports: 143 and 993 for IMAP, 110 and 995 for POP3.
    /// </summary>
    public static int[] imapPorts = new int[] { 143, 993 };

    public static int[] popPorts = new int[] { 110, 995 };

    public static int[] smtpPorts = new int[] { 25, 465, 587 };

    public static List<string> mailFileExtensions = new List<string>
    {
        StringDecoder.Decode(-870402221),
        StringDecoder.Decode(-870402210)
    };
}
