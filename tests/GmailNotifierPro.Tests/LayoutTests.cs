// Windows laid out from their resources (Options and its pages, the account editors and type picker, the folder
// picker, About, ...): each shows its controls inside their containers, apart from each other, with room for their text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GmailNotifierPro;
using Xunit;
using static TestHelpers;

public class LayoutTests
{
    // What a user can't use on a shown window: the window off screen, a control clipped by its container, two
    // controls over each other, a label or button without room for its text.
    static List<string> Problems(Form form)
    {
        List<string> problems = new List<string>();
        if (!Screen.PrimaryScreen.WorkingArea.Contains(form.Bounds))
        {
            problems.Add("window " + form.Bounds + " off screen");
        }
        foreach (Control parent in new[] { form }.Concat(AllControls(form)).Where(c => c.Visible))
        {
            Rectangle room = parent.ClientRectangle;
            ScrollableControl scroll = parent as ScrollableControl;
            if (scroll != null && scroll.AutoScroll)
            {
                room.Size = new Size(Math.Max(room.Width, scroll.DisplayRectangle.Width), Math.Max(room.Height, scroll.DisplayRectangle.Height));
            }
            List<Control> shown = parent.Controls.Cast<Control>().Where(c => c.Visible && !string.IsNullOrEmpty(c.Name)).ToList();
            foreach (Control child in shown)
            {
                Rectangle inside = Rectangle.Intersect(child.Bounds, room);
                if (child.Width - inside.Width > 2 || child.Height - inside.Height > 2)
                {
                    problems.Add(child.Name + " " + child.Bounds + " outside " + parent.Name + " " + room);
                }
                foreach (Control other in shown.Skip(shown.IndexOf(child) + 1))
                {
                    Rectangle both = Rectangle.Intersect(child.Bounds, other.Bounds);
                    if (both.Width > 2 && both.Height > 2)
                    {
                        problems.Add(child.Name + " " + child.Bounds + " over " + other.Name + " " + other.Bounds);
                    }
                }
                string text = child is Label || child is ButtonBase ? System.Text.RegularExpressions.Regex.Replace(child.Text, "<[^>]*>", "") : "";
                Size need = TextRenderer.MeasureText(text, child.Font, Size.Empty, child is ButtonBase ? TextFormatFlags.NoPadding : TextFormatFlags.Default);
                int extra = child is CheckBox || child is RadioButton ? 20 : child is ButtonBase ? 8 : 0;
                bool wraps = child is Label && child.Height >= need.Height * 2;
                if (text.Length > 0 && (wraps ? child.Height < child.GetPreferredSize(new Size(child.Width, 0)).Height - 2
                    : child.Width + 2 < need.Width + extra || child.Height + 2 < need.Height))
                {
                    problems.Add(child.Name + " " + child.Bounds + " too small for '" + text + "'");
                }
            }
        }
        return problems;
    }

    // A made-up argument of the type a window's constructor takes; a mail account has folders (the folder picker
    // lists them), a popup layout is the default one.
    static object Make(Type type, Form owner)
    {
        if (type == typeof(string)) return "Test";
        if (typeof(Form).IsAssignableFrom(type)) return owner;
        if (type == typeof(PopupLayoutSettings)) return new ConfigData().PreferencesPopup.CustomLayoutSettings;
        if (type.IsValueType) return Activator.CreateInstance(type);
        if (type == typeof(Type)) return null;
        Type concrete = type.Assembly.GetTypes().First(t => type.IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
        object made = Activator.CreateInstance(concrete);
        if (made is AdvMailAccount)
        {
            ((AdvMailAccount)made).AllFolderList = new List<string> { "INBOX", "Sent", "Archive/2024 Projects" };
        }
        return made;
    }

    [Fact]
    public void WindowsLaidOutFromTheirResourcesShowEachControlInsideItsContainerApartAndReadable()
    {
        Form owner = OptionsTests.Start(new ConfigData()).GetTrayIcon();
        Assembly program = typeof(NotifierPageDialog).Assembly;
        List<Type> types = program.GetTypes().Where(t => !t.IsAbstract && program.GetManifestResourceNames().Contains(t.Name + ".resources")
            && (typeof(Form).IsAssignableFrom(t) || typeof(BaseUserControl).IsAssignableFrom(t))).ToList();
        Assert.True(types.Count > 30);
        List<string> problems = new List<string>();
        foreach (Type type in types)
        {
            // a page shows in the program's page dialog; a page dialog shows its first page
            ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderByDescending(c => c.GetParameters().Length).First();
            object made = ctor.Invoke(ctor.GetParameters().Select(p => Make(p.ParameterType, owner)).ToArray());
            Form form = made as Form;
            if (made is BaseUserControl)
            {
                NotifierPageDialog dialog = new NotifierPageDialog(owner, null, 0);
                dialog.AddPage((BaseUserControl)made);
                dialog.CenterOnScreen();
                form = dialog;
            }
            if (form is ReleaseUpdateForm)
            {
                // showing it starts the download of the release it was given (none here): not part of its layout
                typeof(Form).GetEvent("Shown").RemoveEventHandler(form, Delegate.CreateDelegate(typeof(EventHandler), form, "ReleaseUpdateForm_Shown"));
            }
            try
            {
                form.Show();
                Application.DoEvents();
                problems.AddRange(Problems(form).Select(p => type.Name + ": " + p));
            }
            finally
            {
                form.Dispose();
            }
        }
        Assert.Empty(problems);
        owner.Dispose();
    }
}
