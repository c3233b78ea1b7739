/*
 * Host services a plugin may call: feature text, sending mail, account lookup.
 */
namespace GmailNotifierPro.PluginInterface
{
    public interface IPluginFeatureProvider
    {
        string GetAdditionalFeatures();

        bool SendMail(Mail mail);

        int GetAccountIDByDescription(string description);
    }
}
