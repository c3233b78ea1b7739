/// <summary>
/// Holds an authentication result and an accompanying message as mutable state. A new instance
/// starts as Unknown with no message, and Set replaces both together.
/// </summary>
public sealed class ConnectionStatus
{
  private AuthResult status;
  private string message;
  public ConnectionStatus()
  {
    SetStatus(AuthResult.Unknown);
  }

  public AuthResult GetStatus()
  {
    return this.status;
  }

  public void SetStatus(AuthResult value)
  {
    this.status = value;
  }

  public string GetMessage()
  {
    return this.message;
  }

  public void SetMessage(string value)
  {
    this.message = value;
  }

  public void Set(AuthResult status, string exp)
  {
    SetStatus(status);
    SetMessage(exp);
  }
}
