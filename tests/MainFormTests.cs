/*
 * Drives MainForm end to end against the local API: it loads templates, picks the first one, sets
 * a header link, adds the message and sends. The checks show which contacts are reached, which are
 * marked sent, and the order and status of the report rows.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WhatSender.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void SendReachesEachContactNotYetSentAndReportsEachSend()
        {
            Program.SettingFileName = Application.LocalUserAppDataPath + @"\settings.xml";
            // The credentials reuse the MetaAPITests constants, so the form talks to the same
            // server and account as the API tests.
            Program.AppSettings = new Settings() { ApiUrl = "http://127.0.0.1:5080", AccessToken = MetaAPITests.Token, PhoneNumberID = MetaAPITests.PhoneNumberID, BusinessAccountID = MetaAPITests.BusinessAccountID };
            Campaign campaign = new Campaign();
            campaign.Contacts.Add(new Contact() { Number = "15550001", Variables = new[] { "Ann", "A1", "", "", "" } });
            campaign.Contacts.Add(new Contact() { Number = "15550002" });
            // This contact is already marked sent, so the send is expected to skip it and add no
            // report row for it.
            campaign.Contacts.Add(new Contact() { Number = "15550003", Sent = true });
            // The empty number is still attempted. It is expected to produce a Failed row whose
            // details begin with "Bad Request|", and it stays unsent.
            campaign.Contacts.Add(new Contact() { Number = "" });

            using (MainForm form = new MainForm(campaign))
            {
                form.Show();
                Click(form, "LoadTemplatesButton");
                ComboBox templates = (ComboBox)form.Controls["TemplatesBox"];
                // Templates arrive asynchronously, so the loop pumps window messages for up to 100
                // × 50 ms, about five seconds, until the box fills.
                for (int i = 0; i < 100 && templates.Items.Count == 0; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // The assertions below expect this template's body to count 2 variables, the same
                // count the API tests use for spring_offer.
                templates.SelectedIndex = 0;
                form.Controls["LinkBox"].Text = "https://example.com/spring.png";
                Click(form, "AddMessageButton");
                Click(form, "SendButton");

                Assert.Equal(2, campaign.Messages.Single().BodyNumberOfVariables);
                Assert.Equal(new[] { true, true, true, false }, campaign.Contacts.Select(c => c.Sent));
                Assert.Equal(new[] { "15550001", "15550002", "" }, form.Report.Rows.Select(r => r.Number));
                Assert.Equal(new[] { "Sent", "Sent", "Failed" }, form.Report.Rows.Select(r => r.Status));
                Assert.StartsWith("Bad Request|", form.Report.Rows[2].Details);
            }
        }

        /// <summary>
        /// The control is looked up by name among the form's direct child controls. A missing name
        /// gives null, so the click throws.
        /// </summary>
        private static void Click(Form Window, string Name)
        {
            ((Button)Window.Controls[Name]).PerformClick();
        }
    }
}
