using System;
using System.Linq;
using System.Windows.Forms;

namespace WhatSender
{
    public partial class MainForm : Form
    {
        private Campaign campaign;

        public MainForm(Campaign Loaded)
        {
            InitializeComponent();
            ContactsGrid.Columns.Add("Number", "Number");
            for (int i = 1; i <= 5; i++)
            {
                ContactsGrid.Columns.Add("Value" + i, "Value " + i);
            }
            ContactsGrid.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = "Sent", ReadOnly = true });
            ShowCampaign(Loaded);
        }

        private void ShowCampaign(Campaign Loaded)
        {
            campaign = Loaded;
            ContactsGrid.Rows.Clear();
            foreach (Contact contact in campaign.Contacts)
            {
                object[] cells = new object[] { contact.Number }.Concat(contact.Variables).Concat(new object[] { contact.Sent }).ToArray();
                ContactsGrid.Rows[ContactsGrid.Rows.Add(cells)].Tag = contact;
            }
        }

        /// <summary>
        /// Puts the grid's edits back into the campaign's contacts; each row keeps its Contact in
        /// its Tag, so what the grid doesn't show (MessageSent) stays.
        /// </summary>
        private void ReadGrid()
        {
            campaign.Contacts.Clear();
            foreach (DataGridViewRow row in ContactsGrid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                Contact contact = row.Tag as Contact ?? new Contact();
                contact.Number = Convert.ToString(row.Cells[0].Value);
                for (int i = 0; i < 5; i++)
                {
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

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReadGrid();
            campaign.Save();
        }
    }
}
