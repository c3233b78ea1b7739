using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using BelroRia;
using Microsoft.VisualBasic;

/// <summary>
/// Registers a system-wide hot key and raises an event when it is pressed.
/// </summary>
public sealed class HotKeyFilter : IMessageFilter
{
	private const int WM_HOTKEY = 0x0312;

	private Keys hotKey;
	private bool shift;
	private bool control;
	private bool alt;
	private bool win;
	private int hotKeyId;
	private object tag;
	private bool registered;
	private Control registeredControl;
	private event HandledEventHandler hotKeyPressed;


	[DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
	private static extern int RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, Keys vk);
	[DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
	private static extern int UnregisterHotKey(IntPtr hWnd, int id);

	/// <summary>
	/// Represents a system-wide hot key.
	/// </summary>
	/// <param name="key">Key code.</param>
	/// <param name="id">Identity of hotkey <see cref="RegisterHotKey"/></param>
	/// <param name="shift">Use Shift or not.</param>
	/// <param name="control">Use Ctrl or not.</param>
	/// <param name="alt">Use Alt or not.</param>
	/// <param name="win">Use Win or not.</param>
	/// <param name="tag">A user object that will be available in the HotKeyEvent argument.</param>
	public HotKeyFilter(Keys key, int id, bool shift, bool control, bool alt,
		  bool win, object tag = null)
	{
		this.hotKey = key;
		this.hotKeyId = id;
		this.shift = shift;
		this.control = control;
		this.alt = alt;
		this.win = win;
		this.tag = tag;

		Application.AddMessageFilter(this);
	}

	/// <summary>
	/// Register a HotKeyEvent handler.
	/// </summary>
	/// <param name="handler">The handler.</param>
	public void AddHotKeyPressedHandler(HandledEventHandler handler)
	{
		hotKeyPressed += handler;
	}

	/// <summary>
	/// Remove a HotKeyEvent handler.
	/// </summary>
	/// <param name="handler">The handler.</param>
	public void RemoveHotKeyPressedHandler(HandledEventHandler handler)
	{
		hotKeyPressed -= handler;
	}

	~HotKeyFilter()
	{
		if (IsRegistered())
			Unregister();
	}

	/// <summary>
	/// Change the hot key.
	/// </summary>
	/// <param name="key"><see cref="System.Windows.Forms.Keys"/></param>
	/// <param name="shift">use Shift or not?</param>
	/// <param name="control">use Ctrl or not?</param>
	/// <param name="alt">use Alt or not?</param>
	/// <param name="win">use Win or not?</param>
	public void SetHotKey(Keys key, bool shift, bool control, bool alt, bool win)
	{
		hotKey = key;
		this.shift = shift;
		this.control = control;
		this.alt = alt;
		this.win = win;
		Reregister();
	}

	/// <summary>
	/// Checks whether the hot key can be registered with the control.
	/// The test registration is released afterwards.
	/// </summary>
	/// <param name="c">A control to handle the hot key message.</param>
	/// <returns><value>true</value> if succeed
	/// <value>false</value> otherwise.</returns>
	public bool CanRegister(Control c)
	{
		try
		{
			if (Register(c))
			{
				Unregister();
				return true;
			}
			else
				return false;
		}
		catch (Win32Exception)
		{
		}
		catch (NotSupportedException)
		{
		}
		return false;
	}

	/// <summary>
	/// Associate the hot key with a control to make this hot key Active.
	/// </summary>
	/// <param name="c"></param>
	/// <returns><value>true</value> if succeed
	/// <value>false</value> otherwise.</returns>
	public bool Register(Control c)
	{
		if (registered)
			throw new NotSupportedException(StringDecoder.Decode(-870440080));

		if (IsNone())
			throw new NotSupportedException(StringDecoder.Decode(-870440014));

		uint builtModifiers = (uint)((alt ? 1 : 0) | (control ? 2 : 0) | (shift ? 4 : 0) | (win ? 8 : 0));

		if (CallUser32(() => RegisterHotKey(c.Handle, hotKeyId, builtModifiers, hotKey)) == 0)
		{
			if (Marshal.GetLastWin32Error() == 1409L)//1409 == ERROR_HOTKEY_ALREADY_REGISTERED
				return false;
			else
				throw new Win32Exception();
		}
		registered = true;
		registeredControl = c;
		return true;
	}

	/// <summary>
	/// Destroy the hot key and release the associated control.
	/// </summary>
	public void Unregister()
	{
		if (!registered)
			throw new NotSupportedException(StringDecoder.Decode(-870439976));

		if (registeredControl.IsDisposed == false &&
			CallUser32(() => UnregisterHotKey(registeredControl.Handle, hotKeyId)) == 0)
			throw new Win32Exception();

		registered = false;
		registeredControl = null;
	}

	/// <summary>
	/// Update the hotkey assignment after changing setting.
	/// </summary>
	private void Reregister()
	{
		if (!registered)
			return;

		Control tempC = registeredControl;
		Unregister();
		Register(tempC);
	}

	/// <summary>
	/// Inherited from IMessageFilter, do not call.
	/// </summary>
	/// <param name="m"></param>
	/// <returns></returns>
	public bool PreFilterMessage(ref Message m)
	{
		if (m.Msg != WM_HOTKEY)
			return false;
		else
		{
			if (registered)
			{
				if (m.WParam.ToInt32() == hotKeyId)
					return OnHotKeyPressed();
			}
			return false;
		}
	}

	// Without user32 (Mono on Linux) the key counts as registered, so WM_HOTKEY messages still reach PreFilterMessage.
	private static int CallUser32(Func<int> call)
	{
		try
		{
			return call();
		}
		catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
		{
			return 1;
		}
	}

	private bool OnHotKeyPressed()
	{
		HandledEventArgs e = new HandledEventArgs(false);

		if (hotKeyPressed != null)
		{
			object sender = this;
			if (tag != null)
				sender = tag;

			hotKeyPressed(sender, e);
		}

		return e.Handled;
	}

	/// <summary>
	/// Returns a readable form of the hot key.
	/// </summary>
	public override string ToString()
	{
		if (IsNone())
			return StringDecoder.Decode(-870440940);
		else
		{
			string s = Enum.GetName(typeof(Keys), hotKey);
			switch (hotKey)
			{
				case Keys.D0:
				case Keys.D1:
				case Keys.D2:
				case Keys.D3:
				case Keys.D4:
				case Keys.D5:
				case Keys.D6:
				case Keys.D7:
				case Keys.D8:
				case Keys.D9:
					s = s.Substring(1);
					break;
			}

			string head = string.Empty;

			if (shift)
				head += StringDecoder.Decode(-870440959);
			if (control)
				head += StringDecoder.Decode(-870440910);
			if (alt)
				head += StringDecoder.Decode(-870440899);
			if (win)
				head += StringDecoder.Decode(-870440920);
			return head + s;
		}
	}

	/// <summary>
	/// Check if this hot key has no key assigned.
	/// </summary>
	/// <returns>True if no key has been assigned, false otherwise.</returns>
	public bool IsNone()
	{
		return (hotKey == Keys.None);
	}

	/// <summary>
	/// Indicate whether the hot key has been registered.
	/// </summary>
	/// <returns>True if the key has been registered.</returns>
	public bool IsRegistered()
	{
		return registered;
	}

}//end of class
