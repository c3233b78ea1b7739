// The registration check of the Registration page and the account limit. No code is accepted: ValidateRegistration always refuses, so the program stays unregistered.
using GmailNotifierPro;

internal enum RegistrationResult
{
    OK = 0,
    MissingData = 1,
    InvalidCode = 2
}

internal sealed class RegistrationManager
{
    public bool IsRegistered()
    {
        RegisteredUser user = GNconfig.Data.RegisteredUser;
        return user != null && ValidateRegistration(user, false, string.Empty) == RegistrationResult.OK;
    }

    // The licence check stays in force: without the maker's key nothing validates.
    public RegistrationResult ValidateRegistration(RegisteredUser user, bool online, string product)
    {
        if (user == null || string.IsNullOrEmpty(user.Name) || string.IsNullOrEmpty(user.EMail) || string.IsNullOrEmpty(user.RegistrationCode))
        {
            return RegistrationResult.MissingData;
        }
        return RegistrationResult.InvalidCode;
    }

    public void SetRegisteredUser(RegisteredUser user)
    {
        GNconfig.Data.RegisteredUser = user;
    }
}
