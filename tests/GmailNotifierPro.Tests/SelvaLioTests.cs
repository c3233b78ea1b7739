extern alias SelvaLio;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelroRia;
using Xunit;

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

    private static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    private static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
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
}
