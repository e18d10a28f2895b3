using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SmsRemoteAdmin.Forms;
using SmsRemoteAdminEngine;
using SmsRemoteAdminEngine.Controls;
using SmsRemoteAdminEngine.Core.SmsFlow;
using Xunit;

namespace SmsRemoteAdmin.Tests
{
    public class SettingsFormsTests
    {
        public SettingsFormsTests()
        {
            TestPhone.Init();
        }

        /// <summary>
        /// The settings as a restart reads them from the file.
        /// </summary>
        private static AppSettings Saved()
        {
            // Reloading replaces the in-memory Settings with the file, so only what a form
            // actually saved survives.
            Engine.AppSettingsManager.LoadSettings();
            return Engine.AppSettingsManager.Settings;
        }

        [Fact]
        public void BasicSettings_ShowsTheSavedValue_CancelKeepsIt_OkSavesIt()
        {
            TestPhone.Ui(delegate
            {
                Engine.AppSettingsManager.Settings.ConfirmCommands = true;
                // Saved first so the form shows a known stored value and Cancel has something to
                // keep.
                Engine.AppSettingsManager.SaveSettings();

                BasicSettingsForm form = new BasicSettingsForm();
                CheckBox confirm = TestPhone.Field<CheckBox>(form, "cbConfirmCommands");
                Assert.True(confirm.Checked);
                confirm.Checked = false;
                TestPhone.Click(form, "miCancel_Click");
                Assert.True(Saved().ConfirmCommands);

                // The first form is closed by Cancel, so a new one is opened.
                form = new BasicSettingsForm();
                TestPhone.Field<CheckBox>(form, "cbConfirmCommands").Checked = false;
                TestPhone.Click(form, "miOK_Click");
                Assert.False(Saved().ConfirmCommands);
            });
        }

        [Fact]
        public void AccessControl_AddsAndRemovesNumbers_RefusesAnEmptyOne_OkSaves_CancelKeeps()
        {
            TestPhone.Ui(delegate
            {
                Engine.AppSettingsManager.Settings.AllowedNumbers = new List<string> { "+15550001" };
                Engine.AppSettingsManager.SaveSettings();

                AccessControlForm form = new AccessControlForm();
                ListBox numbers = TestPhone.Field<ListBox>(form, "lbNumbers");
                myTextBox number = TestPhone.Field<myTextBox>(form, "tbNumber");
                Assert.Equal(new[] { "+15550001" }, numbers.Items.Cast<string>());

                // Whitespace only counts as empty and is refused.
                number.Text = "  ";
                Assert.Equal(new[] { "Please enter a phone number." },
                    TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bAdd_Click")));
                // The spaces are trimmed; the saved number has none.
                number.Text = " +15550100 ";
                TestPhone.Click(form, "bAdd_Click");
                // Index 0 is the older "+15550001", so removing it leaves only the new number.
                numbers.SelectedIndex = 0;
                TestPhone.Click(form, "bRemove_Click");
                TestPhone.Click(form, "miOK_Click");
                Assert.Equal(new[] { "+15550100" }, Saved().AllowedNumbers);

                form = new AccessControlForm();
                TestPhone.Field<myTextBox>(form, "tbNumber").Text = "+15550002";
                TestPhone.Click(form, "bAdd_Click");
                // Cancel drops the number added in this form.
                TestPhone.Click(form, "miCancel_Click");
                Assert.Equal(new[] { "+15550100" }, Saved().AllowedNumbers);
            });
        }

        [Fact]
        public void Macros_AddsAndRemovesMacros_RefusesAnEmptyName_OkSaves()
        {
            TestPhone.Ui(delegate
            {
                Macro old = new Macro();
                old.Name = "Old";
                Engine.AppSettingsManager.Settings.Macros = new List<Macro> { old };
                Engine.AppSettingsManager.SaveSettings();

                MacrosForm form = new MacrosForm();
                ListBox macros = TestPhone.Field<ListBox>(form, "lbMacros");
                Assert.Equal("Old", macros.Items.Cast<Macro>().Single().Name);

                // Commands without a name are refused.
                TestPhone.Field<myTextBox>(form, "tbCommands").Text = "GetPowerState";
                Assert.Equal(new[] { "Please enter a macro name." },
                    TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "bAdd_Click")));
                TestPhone.Field<myTextBox>(form, "tbName").Text = "Status";
                // The list is split at the commas and trimmed into two commands, as the assert at
                // the end shows.
                TestPhone.Field<myTextBox>(form, "tbCommands").Text = "GetPowerState, GetPhoneState";
                TestPhone.Click(form, "bAdd_Click");
                // Index 0 is "Old", so only "Status" is saved.
                macros.SelectedIndex = 0;
                TestPhone.Click(form, "bRemove_Click");
                TestPhone.Click(form, "miOK_Click");

                Macro saved = Saved().Macros.Single();
                Assert.Equal("Status", saved.Name);
                Assert.Equal(new[] { "GetPowerState", "GetPhoneState" }, saved.Commands);
            });
        }
    }
}
