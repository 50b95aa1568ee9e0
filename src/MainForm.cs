/*
 * Edits a campaign in one window. The grid shows each contact's number, five values and Sent flag,
 * and each row's Tag holds its Contact. ReadGrid copies grid edits back into the campaign before
 * every open, save, send and close. Api() stores the three API boxes in the settings on each call.
 * A message is added from the chosen template, together with the current header upload, link and
 * caption and the template's placeholder counts. Sending fills Report, which "Save report..."
 * writes out.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WhatSender.Models;

namespace WhatSender
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The campaign on show. ShowCampaign replaces it and ReadGrid writes the grid back into
        /// it.
        /// </summary>
        private Campaign campaign;
        // The last run's report, which "Save report..." writes.
        internal CampaignReport Report = new CampaignReport();
        // The header file uploaded for the next message.
        private string HeaderMediaID;
        /// <summary>
        /// Both header fields stay set after a message is added, so each later message reuses the
        /// same upload until another file is chosen.
        /// </summary>
        private string HeaderMediaFileName;

        public MainForm(Campaign Loaded)
        {
            InitializeComponent();
            // The column order is fixed at index 0 for the number, 1 to 5 for the values and 6 for
            // Sent. ShowCampaign fills this order and ReadGrid reads it by index.
            ContactsGrid.Columns.Add("Number", "Number");
            for (int i = 1; i <= 5; i++)
            {
                ContactsGrid.Columns.Add("Value" + i, "Value " + i);
            }
            // ReadGrid never reads this column back, so only a send changes a contact's Sent flag.
            ContactsGrid.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "Sent", ReadOnly = true });
            // The boxes start from the stored settings, and Api() writes them back.
            TokenBox.Text = Program.AppSettings.AccessToken;
            PhoneBox.Text = Program.AppSettings.PhoneNumberID;
            AccountBox.Text = Program.AppSettings.BusinessAccountID;
            ShowCampaign(Loaded);
        }

        private void ShowCampaign(Campaign Loaded)
        {
            campaign = Loaded;
            ContactsGrid.Rows.Clear();
            foreach (Contact contact in campaign.Contacts)
            {
                // The cells are the number, then every entry of Variables, then Sent. They match
                // the columns only when Variables has five entries.
                object[] cells = new object[] { contact.Number }.Concat(contact.Variables).Concat(new object[] { contact.Sent }).ToArray();
                // Rows.Add returns the new row's index. The Contact goes into that row's Tag so
                // ReadGrid can reuse the same object.
                ContactsGrid.Rows[ContactsGrid.Rows.Add(cells)].Tag = contact;
            }
            MessagesList.Items.Clear();
            foreach (WAMessage message in campaign.Messages)
            {
                // The list shows names only, in the same order as campaign.Messages.
                MessagesList.Items.Add(message.Template.name);
            }
        }

        /// <summary>
        /// Puts the grid's edits back into the campaign's contacts; each row keeps its Contact in
        /// its Tag, so what the grid doesn't show (MessageSent) stays.
        /// </summary>
        private void ReadGrid()
        {
            // Rebuilding from the grid follows the grid's row order and drops the contacts of
            // deleted rows.
            campaign.Contacts.Clear();
            foreach (DataGridViewRow row in ContactsGrid.Rows)
            {
                // Skips the empty row kept for typing a new contact.
                if (row.IsNewRow)
                {
                    continue;
                }
                // A row typed in by the user has no Tag and gets a new Contact. Storing it in the
                // Tag below makes the next call reuse it.
                Contact contact = row.Tag as Contact ?? new Contact();
                // An empty cell holds null, which Convert.ToString turns into an empty string.
                contact.Number = Convert.ToString(row.Cells[0].Value);
                for (int i = 0; i < 5; i++)
                {
                    // Writes by index into the existing list, so Variables must already hold at
                    // least five entries.
                    contact.Variables[i] = Convert.ToString(row.Cells[i + 1].Value);
                }
                row.Tag = contact;
                campaign.Contacts.Add(contact);
            }
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                // The current campaign is saved with its grid edits before the chosen file
                // replaces it.
                ReadGrid();
                campaign.Save();
                ShowCampaign(Campaign.Load(OpenDialog.FileName));
            }
        }

        private void SaveAsButton_Click(object sender, EventArgs e)
        {
            if (CampaignSaveDialog.ShowDialog() == DialogResult.OK)
            {
                ReadGrid();
                campaign.Save(CampaignSaveDialog.FileName, true);
            }
        }

        /// <summary>
        /// Keeps the API fields in the settings and makes the MetaAPI from them.
        /// </summary>
        private MetaAPI Api()
        {
            Program.AppSettings.AccessToken = TokenBox.Text;
            Program.AppSettings.PhoneNumberID = PhoneBox.Text;
            Program.AppSettings.BusinessAccountID = AccountBox.Text;
            // The settings file is written on every call, so each API button also keeps whatever
            // token and IDs are typed.
            Program.AppSettings.Save(Program.SettingFileName);
            return new MetaAPI(TokenBox.Text, PhoneBox.Text, AccountBox.Text);
        }

        private async void CheckButton_Click(object sender, EventArgs e)
        {
            StatusLabel.Text = await Api().CheckConnection() ? "Connected" : "Not connected";
        }

        private async void LoadTemplatesButton_Click(object sender, EventArgs e)
        {
            // The box's DisplayMember is name, set in the designer. AddMessageButton_Click reads
            // SelectedItem back as an apiTemplate.
            TemplatesBox.DataSource = await Api().LoadAvailableTemplates();
        }

        private async void HeaderFileButton_Click(object sender, EventArgs e)
        {
            if (MediaDialog.ShowDialog() == DialogResult.OK)
            {
                // The ID is kept for every message added until the next upload.
                HeaderMediaID = await Api().UploadMedia(MediaDialog.FileName);
                HeaderMediaFileName = Path.GetFileName(MediaDialog.FileName);
                StatusLabel.Text = "Uploaded " + HeaderMediaFileName;
            }
        }

        /// <summary>
        /// How many distinct {{n}} placeholders the text of the template's component of that type holds.
        /// </summary>
        private static int CountVariables(apiTemplate Template, string Type)
        {
            apiTemplateComponent component = Template.components.FirstOrDefault(c => c.type == Type);
            // No component of that type, or one without text, counts as taking no values.
            if (component == null || String.IsNullOrEmpty(component.text))
            {
                return 0;
            }
            // Only the first component whose type matches exactly counts. For example, "Hi {{1}},
            // order {{2}}, {{1}}" gives three matches, of which two are distinct, so the result is
            // 2.
            return Regex.Matches(component.text, @"\{\{\d+\}\}").Cast<Match>().Select(m => m.Value).Distinct().Count();
        }

        private void AddMessageButton_Click(object sender, EventArgs e)
        {
            apiTemplate template = TemplatesBox.SelectedItem as apiTemplate;
            if (template == null)
            {
                return;
            }
            // The link and caption are taken as typed, empty or not, alongside any uploaded
            // header.
            campaign.Messages.Add(new WAMessage()
            {
                Template = template,
                HeaderMediaID = HeaderMediaID,
                HeaderMediaFileName = HeaderMediaFileName,
                HeaderMediaLink = LinkBox.Text,
                HeaderMediaCaption = CaptionBox.Text,
                BodyNumberOfVariables = CountVariables(template, "BODY"),
                FooterNumberOfVariables = CountVariables(template, "FOOTER")
            });
            // Keeps the list in step with campaign.Messages, the same way ShowCampaign draws it.
            MessagesList.Items.Add(template.name);
        }

        /// <summary>
        /// Sends each message of the campaign to each contact not yet sent, with its values, and
        /// reports each send.
        /// </summary>
        private void SendButton_Click(object sender, EventArgs e)
        {
            // The contacts get the on-screen edits before anything is sent.
            ReadGrid();
            MetaAPI api = Api();
            // Each run starts a new report, which replaces the previous run's report.
            Report = new CampaignReport();
            // A contact counts as sent once any of its messages succeeds. The next run then skips
            // that contact, including any of its messages that failed.
            foreach (Contact contact in campaign.Contacts.Where(c => !c.Sent))
            {
                foreach (WAMessage message in campaign.Messages)
                {
                    // The send runs on the UI thread. Only the exact text ok! counts as success,
                    // and any other result goes into the row's Details.
                    string result = api.SendTemplateMessage(contact.Number, message, contact.Variables);
                    bool sent = result == "ok!";
                    if (sent)
                    {
                        contact.Sent = true;
                        contact.MessageSent = DateTime.Now;
                    }
                    // Adds one row per contact and message pair. For example, 3 unsent contacts
                    // and 2 messages give 6 rows.
                    Report.Rows.Add(new CampaignReportRow() { Number = contact.Number, Message = message.Template.name, Time = DateTime.Now, Status = sent ? "Sent" : "Failed", Details = result });
                }
            }
            campaign.Save();
            // Redrawing the grid shows the Sent flags that this run set.
            ShowCampaign(campaign);
            // For example, 6 rows with 5 marked Sent display "5 sent, 1 failed".
            StatusLabel.Text = string.Format("{0} sent, {1} failed", Report.Rows.Count(r => r.Status == "Sent"), Report.Rows.Count(r => r.Status == "Failed"));
        }

        private void SaveReportButton_Click(object sender, EventArgs e)
        {
            if (ReportSaveDialog.ShowDialog() == DialogResult.OK)
            {
                Report.Save(ReportSaveDialog.FileName);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Grid edits are read back before closing so the saved campaign holds them.
            ReadGrid();
            campaign.Save();
        }
    }
}
