using System.Collections.Generic;
using System.Timers;
using System.Threading.Tasks;

sealed class TimerScheduler
{
	private List<Timer> timers = new List<Timer>();
	private object syncRoot = new object();

	public delegate void VoidCallback();
	public delegate void ValueCallback<T0>(T0 p0);

	/// <summary>
	/// Run the task after a certain amount of time has elapsed.
	/// <param name="d">Delay in milliseconds before the task will be run.</param>
	/// <param name="t">Task to run.</param>
	/// </summary>
	public void ScheduleOnce(int d, VoidCallback t)
	{
		Schedule(d, t, false);
	}

	/// <summary>
	/// Run the task after a certain amount of time has elapsed.
	/// <param name="d">Delay in milliseconds before the task will be run. This is repeatedly.</param>
	/// <param name="t">Task to run.</param>
	/// </summary>
	public void ScheduleRepeat(int d, VoidCallback t)
	{
		Schedule(d, t, true);
	}

	/// <summary>
	/// Run the task after a certain amount of time has elapsed.
	/// <param name="d">Delay in milliseconds before the task will be run.</param>
	/// <param name="t">Task to run.</param>
	/// <param name="r">Indicates whether the task should be run repeatedly.</param>
	/// </summary>
	private void Schedule(int d, VoidCallback t, bool r)
	{
		Timer newTimer;
		// Elapsed fires on thread-pool threads, so every access to the timers list goes through
		// syncRoot. Because Start happens while the lock is held, a handler that fires at once
		// blocks in RemoveTimer until Add has finished.
		lock (syncRoot)
		{
			newTimer = new Timer();
			newTimer.AutoReset = r;
			// The interval must be greater than zero, or the Timer throws ArgumentException.
			newTimer.Interval = d;
			newTimer.Elapsed += delegate (object sender, ElapsedEventArgs e) { OnElapsed(sender, t); };
			newTimer.Start();
			timers.Add(newTimer);
		}
	}

	private void OnElapsed(object sender, VoidCallback t)
	{
		// Removing before the callback runs means a one-shot timer is stopped, disposed and
		// dropped from the list even if the callback throws. Repeating timers stay listed until
		// StopAll.
		Timer timerSender = ((Timer)sender);

		if (!timerSender.AutoReset)
			RemoveTimer(timerSender);

		t();
	}

	/// <summary>
	/// Run the task after a certain amount of time has elapsed.
	/// <param name="d">Delay in milliseconds before the task will be run.</param>
	/// <param name="t">Task to run.</param>
	/// <param name="o">Optional parameter to be passed.</param>
	/// </summary>
	public void ScheduleOnce<T>(int d, ValueCallback<T> t, T o)
	{
		Schedule(d, t, o, false);
	}

	/// <summary>
	/// Run the task after a certain amount of time has elapsed.
	/// <param name="d">Delay in milliseconds before the task will be run.</param>
	/// <param name="t">Task to run.</param>
	/// <param name="o">Optional parameter to be passed.</param>
	/// </summary>
	public void ScheduleRepeat<T>(int d, ValueCallback<T> t, T o)
	{
		Schedule(d, t, o, true);
	}


	/// <summary>
	/// Run the task after a certain amount of time has elapsed.
	/// <param name="d">Delay in milliseconds before the task will be run.</param>
	/// <param name="t">Task to run.</param>
	/// <param name="o">Optional parameter to be passed.</param>
	/// <param name="r">Indicates whether the task should be run repeatedly.</param>
	/// </summary>
	private void Schedule<T>(int d, ValueCallback<T> t, T o, bool r)
	{
		Timer newTimer;
		lock (syncRoot)
		{
			newTimer = new Timer();
			newTimer.AutoReset = r;
			newTimer.Interval = d;
			// Each timer captures its own t and o, so one scheduled value is passed on every
			// firing.
			newTimer.Elapsed += delegate (object sender, ElapsedEventArgs e) { OnElapsed(sender, t, o); };
			newTimer.Start();
			timers.Add(newTimer);
		}
	}

	private void OnElapsed<T>(object sender, ValueCallback<T> t, T o)
	{
		Timer timerSender = ((Timer)sender);

		if (!timerSender.AutoReset)
			RemoveTimer(timerSender);

		t(o);
	}

	private void RemoveTimer(Timer i)
	{
		lock (syncRoot)
		{
			i.Stop();
			i.Dispose();
			timers.Remove(i);
		}
	}

	/// <summary>
	/// Dispose of all allocated resources
	/// </summary>
	public void StopAll()
	{
		// An Elapsed callback that has already been dispatched may still run after its timer is
		// stopped here.
		lock (syncRoot)
		{
			foreach (var i in timers)
			{
				i.Stop();
				i.Dispose();
			}

			timers.Clear();
		}
	}
}
