using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GmailNotifierPro;
using Xunit;

// J32: the registration page keeps the licence check in force.
public class RegistrationTests
{
    private static void CloseMessageBoxes(object sender, EventArgs e)
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName.Contains("MessageBox")).ToList())
        {
            form.Close();
        }
    }

    private static void Type(RegistrationForm page, string field, string text)
    {
        ((Control)typeof(RegistrationForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Text = text;
    }

    [Fact]
    public void J32_AMadeUpCodeIsRefusedAndTheProgramStaysUnregistered()
    {
        GNconfig.Data = new ConfigData();
        new MainApplicationContext(null);
        Application.Idle += CloseMessageBoxes;
        try
        {
            using (RegistrationForm page = new RegistrationForm())
            {
                Type(page, "nameTextBox", "Test User");
                Type(page, "emailTextBox", "test@example.com");
                Type(page, "codeTextBox", "GNP-OOOO-1234-ABCD");

                page.registerButton.PerformClick();
                Assert.False(page.IsPresentable());
                page.PrepareDisplay();

                Assert.Equal(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.NotRegistered, false), page.statusLabel.Text);
            }
            Assert.Equal("GNP-0000-1234-ABCD", GNconfig.Data.RegisteredUser.RegistrationCode);
            Assert.False(new RegistrationManager().IsRegistered());
            Assert.Equal(RegistrationResult.MissingData, new RegistrationManager().ValidateRegistration(new RegisteredUser { Name = "Test User" }, true, string.Empty));
        }
        finally
        {
            Application.Idle -= CloseMessageBoxes;
        }
    }
}
