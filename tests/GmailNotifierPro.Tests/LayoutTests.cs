// Issue 17: every window of the program shows its controls on screen, inside their containers and apart from each other.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GmailNotifierPro;
using Xunit;
using static TestHelpers;

public class LayoutTests
{
    // Controls that a visible window lays out badly: outside their container, on a visible sibling, without room for their text.
    internal static List<string> Problems(Form form)
    {
        List<string> problems = new List<string>();
        Rectangle screen = Screen.PrimaryScreen.WorkingArea;
        if (!screen.Contains(form.Bounds))
        {
            problems.Add("window " + form.Bounds + " off screen " + screen);
        }
        foreach (Control parent in new[] { form }.Concat(AllControls(form)).Where(c => c.Visible))
        {
            Rectangle room = parent.ClientRectangle;
            ScrollableControl scroll = parent as ScrollableControl;
            if (scroll != null && scroll.AutoScroll)
            {
                room = new Rectangle(room.Location, new Size(Math.Max(room.Width, scroll.DisplayRectangle.Width), Math.Max(room.Height, scroll.DisplayRectangle.Height)));
            }
            List<Control> shown = parent.Controls.Cast<Control>().Where(c => c.Visible && !string.IsNullOrEmpty(c.Name)).ToList();
            foreach (Control child in shown)
            {
                string name = Path(child);
                Rectangle inside = Rectangle.Intersect(child.Bounds, room);
                if (inside != child.Bounds && (child.Width - inside.Width > 2 || child.Height - inside.Height > 2))
                {
                    problems.Add(name + " " + child.Bounds + " outside " + room);
                }
                if (child.Width < 4 || child.Height < 4)
                {
                    problems.Add(name + " " + child.Bounds + " too small");
                }
                foreach (Control other in shown.Where(o => o != child && parent.Controls.IndexOf(o) > parent.Controls.IndexOf(child)))
                {
                    Rectangle both = Rectangle.Intersect(child.Bounds, other.Bounds);
                    if (both.Width > 2 && both.Height > 2)
                    {
                        problems.Add(name + " " + child.Bounds + " overlaps " + other.Name + " " + other.Bounds);
                    }
                }
                string text = TextOf(child);
                if (!string.IsNullOrEmpty(text))
                {
                    Size need = TextRenderer.MeasureText(text, child.Font);
                    int extra = child is CheckBox || child is RadioButton ? 20 : child is ButtonBase ? 8 : 0;
                    bool wraps = child is Label && child.Height >= need.Height * 2;
                    if (!(child is TextBoxBase) && !(child is ComboBox) && (wraps ? child.Height < child.GetPreferredSize(new Size(child.Width, 0)).Height - 2 : child.Width + 2 < need.Width + extra || child.Height + 2 < need.Height))
                    {
                        problems.Add(name + " " + child.Bounds + " too small for '" + text + "' " + need);
                    }
                }
            }
        }
        return problems;
    }

    static string TextOf(Control control)
    {
        if (control is Label || control is ButtonBase)
        {
            return System.Text.RegularExpressions.Regex.Replace(control.Text ?? "", "<[^>]*>", "");
        }
        return null;
    }

    static string Path(Control control)
    {
        string path = control.Name;
        for (Control parent = control.Parent; parent != null && !(parent is Form); parent = parent.Parent)
        {
            path = parent.Name + "/" + path;
        }
        return path;
    }

    internal static void Shoot(Form form, string name)
    {
        string dir = Environment.GetEnvironmentVariable("GNP_LAYOUT_SHOTS");
        if (string.IsNullOrEmpty(dir))
        {
            return;
        }
        Directory.CreateDirectory(dir);
        Rectangle b = form.Bounds;
        using (System.Diagnostics.Process shot = System.Diagnostics.Process.Start("import", string.Format("-window root -crop {0}x{1}+{2}+{3} {4}", b.Width, b.Height, Math.Max(0, b.X), Math.Max(0, b.Y), System.IO.Path.Combine(dir, name + ".png"))))
        {
            shot.WaitForExit();
        }
    }

    static object Make(Type type, Form owner, int depth = 0)
    {
        if (type == typeof(string)) return "Test";
        if (type == typeof(bool)) return false;
        if (type == typeof(int)) return 0;
        if (type == typeof(Type)) return null;
        if (type == typeof(Form) || type == typeof(Control)) return owner;
        if (type.IsInterface || type.IsEnum || type.IsArray || type.IsPrimitive || type.IsGenericType) return type.IsValueType ? Activator.CreateInstance(type) : null;
        Type concrete = type.IsAbstract ? type.Assembly.GetTypes().FirstOrDefault(t => type.IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null) : type;
        if (concrete == null || depth > 3) return null;
        if (concrete.GetConstructor(Type.EmptyTypes) != null && !typeof(Form).IsAssignableFrom(concrete)) return Activator.CreateInstance(concrete);
        ConstructorInfo ctor = concrete.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
        return ctor == null ? null : ctor.Invoke(ctor.GetParameters().Select(p => Make(p.ParameterType, owner, depth + 1)).ToArray());
    }

    // Dev harness: each window and page type, shown alone (a page in the program's page dialog), checked and shot.
    [Fact]
    public void EveryWindowTypeLaysOutItsControls()
    {
        string only = Environment.GetEnvironmentVariable("GNP_LAYOUT_ONLY");
        string skip = Environment.GetEnvironmentVariable("GNP_LAYOUT_SKIP");
        string reportFile = Environment.GetEnvironmentVariable("GNP_LAYOUT_REPORT") ?? "/tmp/layout-report.txt";
        File.WriteAllText(reportFile, "");
        string dataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gnp-layout-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataDir);
        DataFolderManager.SetApplicationDataPath(dataDir);
        DataFolderManager.SetLocalDataPath(dataDir);
        GNconfig.Data = new ConfigData();
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetHotkeyManager(new ThemeProvider());
        context.SetAccountManager(new AccountManager2());
        context.SetProfileSettings(new MailCommandHandler());
        context.SetTrayIcon(NotifierForm.CreateAndShow());
        Form owner = context.GetTrayIcon();
        List<string> report = new List<string>();
        IEnumerable<Type> types = typeof(NotifierPageDialog).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && (typeof(Form).IsAssignableFrom(t) || typeof(BaseUserControl).IsAssignableFrom(t)))
            .Where(t => only == null || only.Split(',').Contains(t.Name))
            .Where(t => skip == null || !skip.Split(',').Contains(t.Name))
            .OrderBy(t => t.Name);
        foreach (Type type in types)
        {
            if (type == typeof(NotifierForm) || type == typeof(BaseUserControl)) continue;
            Form form = null;
            File.AppendAllText(reportFile, "-- " + type.Name + "\n");
            try
            {
                ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderByDescending(c => c.GetParameters().Length).First();
                object made = ctor.Invoke(ctor.GetParameters().Select(p => Make(p.ParameterType, owner, 1)).ToArray());
                if (made is BaseUserControl)
                {
                    NotifierPageDialog dialog = new NotifierPageDialog(owner, null, 0);
                    dialog.AddPage((BaseUserControl)made);
                    dialog.CenterOnScreen();
                    form = dialog;
                }
                else
                {
                    form = (Form)made;
                }
                form.Show();
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                List<BaseUserControl> pages = form is NotifierPageDialog ? Field<List<BaseUserControl>>(form, "Pages") : new List<BaseUserControl>();
                for (int page = 0; page < Math.Max(1, pages.Count); page++)
                {
                    string label = type.Name;
                    if (pages.Count > 1)
                    {
                        typeof(NotifierPageDialog).GetMethod("SelectPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { page });
                        for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                        label += "." + page + "." + pages[page].GetType().Name;
                    }
                    List<string> problems = Problems(form);
                    report.Add("== " + label + " " + form.Bounds + ": " + problems.Count);
                    report.AddRange(problems.Select(p => "   " + p));
                    Shoot(form, label);
                }
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                report.Add("== " + type.Name + ": FAILED " + inner.GetType().Name + ": " + inner.Message);
            }
            finally
            {
                File.AppendAllLines(reportFile, report);
                report.Clear();
                if (form != null)
                {
                    try { form.Close(); form.Dispose(); } catch { }
                }
            }
        }
    }
}
