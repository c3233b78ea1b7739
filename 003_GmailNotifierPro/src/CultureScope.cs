/*
 * Swaps the running thread's culture and UI culture for a given culture while a using block runs.
 * Dispose then puts back the two values saved at construction, on whichever thread calls it.
 */
using System;
using System.Globalization;
using System.Threading;

internal sealed class CultureScope : IDisposable
{
	public CultureScope (CultureInfo culture)
	{
		this.originalCurrentCulture = Thread.CurrentThread.CurrentCulture;
		this.originalCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
		Thread.CurrentThread.CurrentCulture = culture;
		Thread.CurrentThread.CurrentUICulture = culture;
	}

	public void Dispose ()
	{
		Thread.CurrentThread.CurrentCulture = this.originalCurrentCulture;
		Thread.CurrentThread.CurrentUICulture = this.originalCurrentUICulture;
	}

	private CultureInfo originalCurrentCulture;

	private CultureInfo originalCurrentUICulture;
}
