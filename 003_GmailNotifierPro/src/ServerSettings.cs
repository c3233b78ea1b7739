/// <summary>
/// Holds a server's host, port, user name and password as plain get/set pairs with no validation,
/// so unset values keep their defaults: null for the strings and 0 for the port.
/// </summary>
internal sealed class ServerSettings
{
    private int port;
    private string host;
    private string userName;
    private string password;

    public int GetPort()
    {
        return port;
    }

    public void SetPort(int value)
    {
        port = value;
    }

    public string GetHost()
    {
        return host;
    }

    public void SetHost(string value)
    {
        host = value;
    }

    public string GetUserName()
    {
        return userName;
    }

    public void SetUserName(string value)
    {
        userName = value;
    }

    public string GetPassword()
    {
        return password;
    }

    public void SetPassword(string value)
    {
        password = value;
    }
}
