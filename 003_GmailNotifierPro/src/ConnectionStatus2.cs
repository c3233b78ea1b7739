/*
 * Tracks the outcome of a connection attempt as an AuthResult, an optional error message and a
 * last-checked time, and turns them into status text. UpdateState and UpdateStateAndError are the
 * write path: the time is stamped only when the state becomes Stale. HasError, IsConnected and
 * IsStale all read the same state field. GetDisplayText combines GetStatusText with the error
 * message.
 */
using System;
using GmailNotifierPro.Properties;

public sealed class ConnectionStatus2
{
	private DateTime lastChecked;
	private AuthResult state;
	private string errorMessage;

	public DateTime GetLastChecked()
	{
		return this.lastChecked;
	}

	public void SetLastChecked(DateTime value)
	{
		this.lastChecked = value;
	}

	private AuthResult GetState()
	{
		return this.state;
	}

	private void SetState(AuthResult value)
	{
		this.state = value;
	}

	private string GetErrorMessage()
	{
		return this.errorMessage;
	}

	private void SetErrorMessage(string value)
	{
		this.errorMessage = value;
	}

	public bool IsConnected()
	{
		return this.GetState() == AuthResult.Success;
	}

	public bool IsStale()
	{
		return this.GetState() == AuthResult.Stale;
	}

	/// <summary>
	/// Any AuthResult other than Success or Stale counts as an error, not just the two values
	/// GetStatusText names.
	/// </summary>
	public bool HasError()
	{
		return this.GetState() != AuthResult.Success && this.GetState() != AuthResult.Stale;
	}

	public string GetDisplayText()
	{
		string text = GetStatusText(this.GetState());
		// The message is appended only in an error state, so a leftover message on a Success or
		// Stale status never shows. It is wrapped between two decoded strings.
		if (!string.IsNullOrEmpty(this.GetErrorMessage()) && this.HasError())
		{
			text = text + StringDecoder.Decode(-870413974) + this.GetErrorMessage() + StringDecoder.Decode(-870393095);
		}
		return text;
	}

	public void CopyFrom(ConnectionStatus2 other)
	{
		this.SetState(other.GetState());
		this.SetErrorMessage(other.GetErrorMessage());
		// The other instance's time is copied only for Stale. In any other state this instance
		// keeps its own time.
		if (this.GetState() == AuthResult.Stale)
		{
			this.SetLastChecked(other.GetLastChecked());
		}
	}

	public void Update(ConnectionStatus status)
	{
		this.UpdateStateAndError(status.GetStatus(), status.GetMessage());
	}

	public void UpdateState(AuthResult value)
	{
		this.SetState(value);
		// The time is stamped only on entering Stale, so it records when staleness began. Other
		// states leave the previous time in place.
		if (this.GetState() == AuthResult.Stale)
		{
			this.SetLastChecked(DateTime.Now);
		}
	}

	public void UpdateStateAndError(AuthResult value, string error)
	{
		this.UpdateState(value);
		this.SetErrorMessage(error);
	}

	public static string GetStatusText(AuthResult value)
	{
		string text = string.Empty;
		// Only AuthFailed and ConnectionFailed produce text, each as a decoded prefix plus a
		// translated message. Every other value returns an empty string, so a connected status
		// displays nothing.
		if (value == AuthResult.AuthFailed)
		{
			text = StringDecoder.Decode(-870388794) + ResourceLocalizer.Translate(LStrings.AuthFailed, false);
		}
		else if (value == AuthResult.ConnectionFailed)
		{
			text = StringDecoder.Decode(-870388794) + ResourceLocalizer.Translate(LStrings.ConnectionFailed, false);
		}
		return text;
	}
}
