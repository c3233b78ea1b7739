// Reflection, window and process-state helpers the test classes share (used through `using static TestHelpers;`); ServicesTests.WithDialogs drives the dialogs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

internal static class TestHelpers
{
    // Reads a non-public instance field, from the first type up the base types that declares it.
    internal static T Field<T>(object owner, string name)
    {
        Type type = owner.GetType();
        while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
        {
            type = type.BaseType;
        }
        return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    // Calls a non-public instance method (an event handler takes null, EventArgs.Empty).
    internal static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    internal static IEnumerable<Control> AllControls(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control inner in AllControls(child))
            {
                yield return inner;
            }
        }
    }

    // The program's static state as a new process has it: no service registered, the exit's clean-up not yet run.
    internal static void ClearServices()
    {
        ((System.Collections.IDictionary)typeof(ServiceLocator).GetField("mProviderList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
    }

    internal static void ResetExitCleanup()
    {
        typeof(MainApplicationContext).GetField("cleanedUp", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    // Closes a visible message box and keeps its text.
    internal static void CloseMessageBox(Form form, List<string> shown)
    {
        if (form.GetType().Name == "MessageBoxForm" && form.Visible)
        {
            shown.Add(Field<string>(form, "msgbox_text"));
            form.Close();
        }
    }
}
