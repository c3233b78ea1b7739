extern alias SelvaLio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelroRia;
using Xunit;
using static TestHelpers;

public class SelvaLioTests
{
    private static ResourceProject Project(params string[] nameEnglishTranslation)
    {
        ResourceFile file = new ResourceFile { IsStringTable = true, ResourceName = "LStrings", TypeName = "LStrings" };
        for (int i = 0; i < nameEnglishTranslation.Length; i += 3)
        {
            file.ResourceStringList.Add(new ResourceString { PropertyName = nameEnglishTranslation[i], English = nameEnglishTranslation[i + 1], PreviousEnglish = nameEnglishTranslation[i + 1], Translation = nameEnglishTranslation[i + 2] });
        }
        ResourceProject project = new ResourceProject { Version = "1.0", Language = "Test" };
        project.ResourceFileList.Add(file);
        return project;
    }

    [Fact]
    public void S01_OpensHighlightsEditsAndSavesALanguageFile()
    {
        string dir = Path.Combine(Path.GetTempPath(), "selvalio-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string previous = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try
        {
            XmlHelper.SerializeToFile(typeof(ResourceProject), Project("Greeting", "Hello %s", null, "Key", "&#x41;ccess", null, "Plain", "Plain", null), "English.resource.xml");
            string languageFile = Path.Combine(dir, "Test.GMN.language");
            ResourceProject local = Project("Greeting", "Hello %s", "Bonjour", "Key", "&#x41;ccess", "Zugang", "Plain", "Plain", "");
            local.ResourceFileList[0].ResourceStringList[0].PreviousEnglish = null;
            XmlHelper.SerializeToFile(typeof(ResourceProject), local, languageFile);

            using (SelvaLio::MainForm form = new SelvaLio::MainForm())
            {
                form.BindingContext = new BindingContext();
                typeof(SelvaLio::MainForm).GetField("_filePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, languageFile);
                Assert.True((bool)Call(form, "ParseResourceFile"));

                DataGridView grid = Field<DataGridView>(form, "dataGridView1");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("3 strings total, 1 need translation", Field<Label>(form, "_statusLabel").Text);
                Assert.Equal(Color.FromArgb(255, 200, 200), grid.Rows[0].Cells[3].Style.BackColor);
                Assert.Equal(Color.FromArgb(255, 200, 200), grid.Rows[1].Cells[3].Style.BackColor);
                Assert.Equal(Color.FromArgb(220, 240, 255), grid.Rows[2].Cells[3].Style.BackColor);

                ((ResourceString)grid.Rows[1].DataBoundItem).PreviousEnglish = "Access";
                Call(form, "ProcessModifiedRow", 1);
                Assert.Equal(Color.FromArgb(255, 255, 220), grid.Rows[1].Cells[2].Style.BackColor);

                grid.Rows[2].Cells[3].Value = "Simple";
                Call(form, "SaveMenu_Click", null, EventArgs.Empty);
            }

            ResourceProject saved = (ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), languageFile);
            Assert.Equal("Test.GMN", saved.Language);
            ResourceString plain = saved.ResourceFileList[0].ResourceStringList.Find(s => s.PropertyName == "Plain");
            Assert.Equal("Simple", plain.Translation);
            Assert.Equal("Plain", plain.PreviousEnglish);
        }
        finally
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(dir, true);
        }
    }

    private const string Server = "/var/lib/gmnservers/web/strings-server.example/CYVIDORStrings/";

    // Answers SelvaLio's message boxes with the named button (OK when it has none such), keeping their texts.
    private static void Answer(Form form, string button, List<string> shown)
    {
        if (form.GetType().Name == "MessageBoxForm" && form.Visible)
        {
            shown.Add(Field<string>(form, "msgbox_text"));
            List<Button> buttons = new List<Button>();
            foreach (Control control in form.Controls)
            {
                if (control is Button)
                {
                    buttons.Add((Button)control);
                }
            }
            (buttons.Find(b => b.Text.Replace("&", string.Empty) == button) ?? buttons[0]).PerformClick();
        }
    }

    // A fresh working folder and a local Sel<id>.GMN.language beside the program; answers the language file's path.
    private static string Setup(string dir, string id, string translation)
    {
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;
        string languageFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sel" + id + ".GMN.language");
        XmlHelper.SerializeToFile(typeof(ResourceProject), Project("Greeting", "Hello", translation), languageFile);
        return languageFile;
    }

    [Fact]
    public void S02_FetchesTheEnglishFileAndANewerLanguageFileAtStart()
    {
        string id = Guid.NewGuid().ToString("N");
        string dir = Path.Combine(Path.GetTempPath(), "selvalio-" + id);
        string previous = Environment.CurrentDirectory;
        string languageFile = Setup(dir, id, "Bonjour");
        Directory.CreateDirectory(Server + "English");
        ResourceProject english = Project("Greeting", "Hello", null);
        english.Version = "1.1";
        XmlHelper.SerializeToFile(typeof(ResourceProject), english, Server + "English/English.resource.xml");
        ResourceProject newer = Project("Greeting", "Hello", "Salut");
        newer.Version = "1.1";
        XmlHelper.SerializeToFile(typeof(ResourceProject), newer, Server + "Sel" + id + ".GMN.xml");
        List<string> shown = new List<string>();
        try
        {
            using (SelvaLio::MainForm form = new SelvaLio::MainForm())
            {
                ServicesTests.WithDialogs(f => Answer(f, "OK", shown), form.Show);

                Assert.Single(shown);
                Assert.StartsWith("An English resource file is required", shown[0]);
                Assert.Equal("Salut", Field<DataGridView>(form, "dataGridView1").Rows[0].Cells[3].Value);
            }
            Assert.Equal("1.1", ((ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), Path.Combine(dir, "English.resource.xml"))).Version);
            Assert.Equal("Salut", ((ResourceProject)XmlHelper.DeserializeFromFile(typeof(ResourceProject), languageFile)).ResourceFileList[0].ResourceStringList[0].Translation);
        }
        finally
        {
            Environment.CurrentDirectory = previous;
            File.Delete(languageFile);
            File.Delete(Server + "Sel" + id + ".GMN.xml");
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void S03_SubmitChangesUploadsTheLanguageFileToTheStringsServer()
    {
        string id = Guid.NewGuid().ToString("N");
        string dir = Path.Combine(Path.GetTempPath(), "selvalio-" + id);
        string previous = Environment.CurrentDirectory;
        string languageFile = Setup(dir, id, "Hallo " + id);
        XmlHelper.SerializeToFile(typeof(ResourceProject), Project("Greeting", "Hello", null), Path.Combine(dir, "English.resource.xml"));
        List<string> shown = new List<string>();
        try
        {
            using (SelvaLio::MainForm form = new SelvaLio::MainForm())
            {
                ServicesTests.WithDialogs(f => Answer(f, "No", shown), form.Show);
                ServicesTests.WithDialogs(f => Answer(f, "Yes", shown), () => Call(form, "SubmitChangesMenu_Click", null, EventArgs.Empty));
            }

            Assert.Equal("Upload successful", shown[shown.Count - 1]);
            Assert.Contains("Hallo " + id, File.ReadAllText(Server + "Sel" + id + ".GMN.language"));
        }
        finally
        {
            Environment.CurrentDirectory = previous;
            File.Delete(languageFile);
            File.Delete(Server + "Sel" + id + ".GMN.language");
            Directory.Delete(dir, true);
        }
    }
}
