/*
 * Checks how a campaign is saved and loaded and how a campaign report is written. A parameterless
 * Save writes a temporary file named after the campaign's Guid. A first save to a chosen path
 * redirects later saves there and removes the temporary file. Several tests read the settings file
 * back from disk to see what Load and Save recorded there. The constructor resets the shared
 * Program settings before each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WhatSender.Models;
using Xunit;

// Program.AppSettings is shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WhatSender.Tests
{
    public class CampaignTests
    {
        /// <summary>
        /// This is the folder where the parameterless Save is expected to write, so a campaign with
        /// Guid g autosaves to this folder plus g.tmp.
        /// </summary>
        private readonly string TemporaryFolder = Application.LocalUserAppDataPath + @"\campaigns\";

        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts with default Settings
        /// and the same settings file path, which later reads through Settings.Load depend on.
        /// </summary>
        public CampaignTests()
        {
            Program.SettingFileName = Application.LocalUserAppDataPath + @"\settings.xml";
            Program.AppSettings = new Settings();
        }

        [Fact]
        public void AutosaveWritesTheTemporaryFileAndReloadsWhole()
        {
            Campaign campaign = new Campaign() { AutoReply = true };
            // The trailing empty strings must survive the round trip, because the assertion
            // compares all five entries, not just the filled ones.
            campaign.Contacts.Add(new Contact() { Number = "15550001", Variables = new[] { "Ann", "A1", "", "", "" } });
            campaign.Contacts.Add(new Contact() { Number = "15550002", Sent = true });
            campaign.Messages.Add(new WAMessage() { Template = new apiTemplate() { name = "welcome", components = new[] { new apiTemplateComponent() { type = "BODY", text = "Hi {{1}}" } } }, BodyNumberOfVariables = 1 });
            campaign.RecievedMessages.Add(new RecievedMessage() { Sender = "15550002", Message = "Thanks" });

            campaign.Save();
            // The path is rebuilt from the Guid, so this also pins the temporary file's name and
            // folder.
            Campaign loaded = Campaign.Load(TemporaryFolder + campaign.Guid + ".tmp");

            Assert.Equal(campaign.Guid, loaded.Guid);
            Assert.Equal(new[] { "15550001", "15550002" }, loaded.Contacts.Select(c => c.Number));
            Assert.Equal(new[] { "Ann", "A1", "", "", "" }, loaded.Contacts[0].Variables);
            Assert.Equal(new[] { false, true }, loaded.Contacts.Select(c => c.Sent));
            Assert.Equal("Hi {{1}}", loaded.Messages.Single().Template.components[0].text);
            Assert.Equal("Thanks", loaded.RecievedMessages.Single().Message);
            Assert.True(loaded.AutoReply);
        }

        [Fact]
        public void FirstUserSaveWritesTheChosenFileDeletesTheTemporaryOneAndClearsLastGuid()
        {
            Campaign campaign = new Campaign();
            // LastGuid starts as this campaign's Guid so the test can see the first save to a
            // chosen file reset it to an empty string.
            Program.AppSettings.LastGuid = campaign.Guid;
            campaign.Save();
            string chosen = Path.Combine(Path.GetTempPath(), campaign.Guid + ".xml");

            // A true result means the write succeeded. From here on the parameterless Save is
            // expected to target this file rather than the temporary one.
            Assert.True(campaign.Save(chosen, true));
            campaign.Contacts.Add(new Contact() { Number = "15550003" });
            // The contact is added after the chosen save, so finding it when the chosen file is
            // loaded proves this autosave went there.
            campaign.Save();

            Assert.False(File.Exists(TemporaryFolder + campaign.Guid + ".tmp"));
            // The settings are reloaded from disk, which shows the cleared LastGuid was persisted
            // and not only changed in memory.
            Assert.Equal("", Settings.Load(Program.SettingFileName).LastGuid);
            Assert.Equal("15550003", Campaign.Load(chosen).Contacts.Single().Number);
        }

        [Fact]
        public void UnreadableFileLoadsAsNewCampaignWhoseGuidIsTheSavedLastGuid()
        {
            string broken = Path.GetTempFileName();
            // The content is plain text, not a serialized campaign, so Load cannot read it.
            File.WriteAllText(broken, "not a campaign");

            Campaign campaign = Campaign.Load(broken);

            Assert.Empty(campaign.Contacts);
            // On failure, Load is expected to return an empty campaign and store its new Guid as
            // LastGuid in the settings file.
            Assert.Equal(campaign.Guid, Settings.Load(Program.SettingFileName).LastGuid);
        }

        [Fact]
        public void ReportCsvHasItsHeaderAndALineARowAndReplacesAnEarlierFile()
        {
            CampaignReport report = new CampaignReport();
            report.Rows.Add(new CampaignReportRow() { Number = "15550001", Message = "welcome", Time = DateTime.Now, Status = "Sent", Details = "ok!" });
            report.Rows.Add(new CampaignReportRow() { Number = "15550002", Message = "welcome", Time = DateTime.Now, Status = "Failed", Details = "Bad Request" });
            string file = Path.GetTempFileName();

            report.Save(file);
            // Saving twice to the same file must still give a header plus two rows, so Save
            // replaces the file instead of appending.
            report.Save(file);

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(3, lines.Length);
            // The header ends with a comma, while data rows end with the closing quote of Details,
            // as the last assertion shows.
            Assert.Equal("\"Contact number\",\"Message\",\"Time\",\"Status\",\"Detail\",", lines[0]);
            Assert.StartsWith("\"15550002\",\"welcome\",", lines[2]);
            Assert.EndsWith(",\"Failed\",\"Bad Request\"", lines[2]);
        }

        [Fact]
        public void ReportTitleDropsTheGuidPrefixAndHtml()
        {
            // Given "abc", the title drops the folder, the "abc-" prefix and the ".html"
            // extension, which leaves "Spring".
            Assert.Equal("Spring", new HistoryReportItem("abc", "/reports/abc-Spring.html").ToString());
        }
    }
}
