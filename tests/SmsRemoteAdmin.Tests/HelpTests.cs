using System.IO;
using System.Windows.Forms;
using SmsRemoteAdmin.Forms;
using Xunit;

namespace SmsRemoteAdmin.Tests
{
    public class HelpTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from its own
        /// TestPhone.Init().
        /// </summary>
        public HelpTests()
        {
            TestPhone.Init();
        }

        private static string[] Mails()
        {
            // The outbox is created first because Directory.GetFiles throws when the directory is
            // missing.
            Directory.CreateDirectory(TestPhone.Outbox);
            return Directory.GetFiles(TestPhone.Outbox, "mail-*");
        }

        [Fact]
        public void About_ShowsTheNameAndVersion_AndCloses()
        {
            TestPhone.Ui(delegate
            {
                AboutForm form = new AboutForm();
                Assert.Equal("SMSRemoteAdmin", TestPhone.Field<Label>(form, "lName").Text);
                Assert.Equal("Version 1.0.0.0", TestPhone.Field<Label>(form, "lVersion").Text);

                TestPhone.Click(form, "miClose_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            });
        }

        [Fact]
        public void BugsReport_NeedsATextAndAnAccount_ThenSendsThroughTheAccountAfterActiveSync()
        {
            TestPhone.Ui(delegate
            {
                // With no accounts file and no earlier mails, the first two sends fail and
                // Mails()[0] can only be this test's mail.
                string accounts = Path.Combine(TestPhone.Root, "accounts.txt");
                File.Delete(accounts);
                foreach (string old in Mails())
                {
                    File.Delete(old);
                }
                BugsReportForm form = new BugsReportForm();

                Assert.Equal(new[] { "Please enter bug description." },
                    TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "miSend_Click")));

                TestPhone.Field<TextBox>(form, "tbBody").Text = "It crashed";
                Assert.Equal(new[] { "Please check your e-mail settings." },
                    TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "miSend_Click")));

                // Two accounts are listed; the asserts below show the mail goes out through
                // "Mail", the one after ActiveSync.
                File.WriteAllText(accounts, "ActiveSync\nMail\n");
                Assert.Equal(new[] { "Report sending success. Thank you ;)" },
                    TestPhone.AnswerDialogs(DialogResult.OK, () => TestPhone.Click(form, "miSend_Click")));
                Assert.Equal(DialogResult.OK, form.DialogResult);

                string mail = File.ReadAllText(Mails()[0]);
                Assert.Contains("Account: Mail", mail);
                Assert.Contains("To: Author <bugs@reports.example>", mail);
                Assert.Contains("Subject: SmsRemoteAdmin Bug Report", mail);
                Assert.EndsWith("It crashed", mail);
            });
        }

        [Fact]
        public void BugsReport_Cancel_ClosesWithoutSending()
        {
            TestPhone.Ui(delegate
            {
                // Compares against the count before, since other tests can leave mails in the
                // outbox.
                int before = Mails().Length;
                BugsReportForm form = new BugsReportForm();
                TestPhone.Field<TextBox>(form, "tbBody").Text = "Not sent";

                TestPhone.Click(form, "miCancel_Click");

                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                Assert.Equal(before, Mails().Length);
            });
        }
    }
}
