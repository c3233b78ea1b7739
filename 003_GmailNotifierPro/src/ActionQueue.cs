// A background thread that carries out queued server commands one after another (Exchange mail actions, Facebook mark-read, any IInitializable work).
using System;
using System.Collections.Generic;
using System.Threading;
using BelroRia;
using GmailNotifierPro;

internal sealed class ActionQueue
{
    private readonly Queue<object> queue = new Queue<object>();

    public ActionQueue()
    {
        Thread thread = new Thread(Work);
        thread.IsBackground = true;
        thread.Start();
    }

    public void Enqueue(NotificationRequest request)
    {
        Add(request);
    }

    public void Enqueue(IInitializable task)
    {
        Add(task);
    }

    public void AddBackgroundCommand(SyncTarget command)
    {
        Add(command);
    }

    private void Add(object work)
    {
        lock (queue)
        {
            queue.Enqueue(work);
            Monitor.Pulse(queue);
        }
    }

    private void Work()
    {
        while (!MainApplicationContext.IsRestarting())
        {
            object work;
            lock (queue)
            {
                if (queue.Count == 0)
                {
                    Monitor.Wait(queue, 1000);
                    continue;
                }
                work = queue.Dequeue();
            }
            try
            {
                Execute(work);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
    }

    private static void Execute(object work)
    {
        AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
        IInitializable task = work as IInitializable;
        SyncTarget command = work as SyncTarget;
        NotificationRequest request = work as NotificationRequest;
        if (task != null)
        {
            task.Reset();
        }
        else if (command != null)
        {
            ((ExchangeMailSync)scheduler.GetChecker(command.GetAccount())).ApplyMailAction(command);
        }
        else if (request != null)
        {
            ((FacebookAccountChecker)scheduler.GetChecker(request.GetAccount())).ProcessNotification(request);
        }
    }
}
