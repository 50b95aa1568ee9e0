using System.Drawing;
using System.Windows.Forms;

namespace WhatSender
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OpenButton = new Button();
            this.SaveAsButton = new Button();
            this.ContactsGrid = new DataGridView();
            this.OpenDialog = new OpenFileDialog();
            this.CampaignSaveDialog = new SaveFileDialog();
            this.SendButton = new Button();
            this.SaveReportButton = new Button();
            this.StatusLabel = new Label();
            this.TokenLabel = new Label();
            this.TokenBox = new TextBox();
            this.PhoneLabel = new Label();
            this.PhoneBox = new TextBox();
            this.AccountLabel = new Label();
            this.AccountBox = new TextBox();
            this.CheckButton = new Button();
            this.LoadTemplatesButton = new Button();
            this.TemplatesBox = new ComboBox();
            this.AddMessageButton = new Button();
            this.HeaderLinkLabel = new Label();
            this.LinkBox = new TextBox();
            this.CaptionLabel = new Label();
            this.CaptionBox = new TextBox();
            this.HeaderFileButton = new Button();
            this.MessagesList = new ListBox();
            this.MediaDialog = new OpenFileDialog();
            this.ReportSaveDialog = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ContactsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // OpenButton
            // 
            this.OpenButton.Location = new Point(12, 12);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new Size(75, 23);
            this.OpenButton.Text = "Open...";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.Location = new Point(93, 12);
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.Size = new Size(75, 23);
            this.SaveAsButton.Text = "Save as...";
            this.SaveAsButton.Click += new System.EventHandler(this.SaveAsButton_Click);
            // 
            // ContactsGrid
            // 
            this.ContactsGrid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ContactsGrid.Location = new Point(220, 135);
            this.ContactsGrid.Name = "ContactsGrid";
            this.ContactsGrid.Size = new Size(668, 414);
            // 
            // OpenDialog
            // 
            this.OpenDialog.Filter = "Campaign (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // CampaignSaveDialog
            // 
            this.CampaignSaveDialog.DefaultExt = "xml";
            this.CampaignSaveDialog.Filter = "Campaign (*.xml)|*.xml";
            // 
            // SendButton
            // 
            this.SendButton.Location = new Point(174, 12);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new Size(100, 23);
            this.SendButton.Text = "Send campaign";
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // SaveReportButton
            // 
            this.SaveReportButton.Location = new Point(280, 12);
            this.SaveReportButton.Name = "SaveReportButton";
            this.SaveReportButton.Size = new Size(100, 23);
            this.SaveReportButton.Text = "Save report...";
            this.SaveReportButton.Click += new System.EventHandler(this.SaveReportButton_Click);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new Point(390, 17);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new Size(0, 13);
            // 
            // TokenLabel
            // 
            this.TokenLabel.AutoSize = true;
            this.TokenLabel.Location = new Point(12, 48);
            this.TokenLabel.Name = "TokenLabel";
            this.TokenLabel.Size = new Size(70, 13);
            this.TokenLabel.Text = "Access token";
            // 
            // TokenBox
            // 
            this.TokenBox.Location = new Point(100, 45);
            this.TokenBox.Name = "TokenBox";
            this.TokenBox.Size = new Size(200, 20);
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.AutoSize = true;
            this.PhoneLabel.Location = new Point(310, 48);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new Size(90, 13);
            this.PhoneLabel.Text = "Phone number ID";
            // 
            // PhoneBox
            // 
            this.PhoneBox.Location = new Point(410, 45);
            this.PhoneBox.Name = "PhoneBox";
            this.PhoneBox.Size = new Size(130, 20);
            // 
            // AccountLabel
            // 
            this.AccountLabel.AutoSize = true;
            this.AccountLabel.Location = new Point(550, 48);
            this.AccountLabel.Name = "AccountLabel";
            this.AccountLabel.Size = new Size(110, 13);
            this.AccountLabel.Text = "Business account ID";
            // 
            // AccountBox
            // 
            this.AccountBox.Location = new Point(670, 45);
            this.AccountBox.Name = "AccountBox";
            this.AccountBox.Size = new Size(130, 20);
            // 
            // CheckButton
            // 
            this.CheckButton.Location = new Point(12, 75);
            this.CheckButton.Name = "CheckButton";
            this.CheckButton.Size = new Size(120, 23);
            this.CheckButton.Text = "Check connection";
            this.CheckButton.Click += new System.EventHandler(this.CheckButton_Click);
            // 
            // LoadTemplatesButton
            // 
            this.LoadTemplatesButton.Location = new Point(138, 75);
            this.LoadTemplatesButton.Name = "LoadTemplatesButton";
            this.LoadTemplatesButton.Size = new Size(120, 23);
            this.LoadTemplatesButton.Text = "Load templates";
            this.LoadTemplatesButton.Click += new System.EventHandler(this.LoadTemplatesButton_Click);
            // 
            // TemplatesBox
            // 
            this.TemplatesBox.DisplayMember = "name";
            this.TemplatesBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TemplatesBox.Location = new Point(264, 76);
            this.TemplatesBox.Name = "TemplatesBox";
            this.TemplatesBox.Size = new Size(200, 21);
            // 
            // AddMessageButton
            // 
            this.AddMessageButton.Location = new Point(470, 75);
            this.AddMessageButton.Name = "AddMessageButton";
            this.AddMessageButton.Size = new Size(100, 23);
            this.AddMessageButton.Text = "Add message";
            this.AddMessageButton.Click += new System.EventHandler(this.AddMessageButton_Click);
            // 
            // HeaderLinkLabel
            // 
            this.HeaderLinkLabel.AutoSize = true;
            this.HeaderLinkLabel.Location = new Point(12, 110);
            this.HeaderLinkLabel.Name = "HeaderLinkLabel";
            this.HeaderLinkLabel.Size = new Size(60, 13);
            this.HeaderLinkLabel.Text = "Header link";
            // 
            // LinkBox
            // 
            this.LinkBox.Location = new Point(100, 107);
            this.LinkBox.Name = "LinkBox";
            this.LinkBox.Size = new Size(250, 20);
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.AutoSize = true;
            this.CaptionLabel.Location = new Point(360, 110);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new Size(43, 13);
            this.CaptionLabel.Text = "Caption";
            // 
            // CaptionBox
            // 
            this.CaptionBox.Location = new Point(420, 107);
            this.CaptionBox.Name = "CaptionBox";
            this.CaptionBox.Size = new Size(150, 20);
            // 
            // HeaderFileButton
            // 
            this.HeaderFileButton.Location = new Point(580, 105);
            this.HeaderFileButton.Name = "HeaderFileButton";
            this.HeaderFileButton.Size = new Size(100, 23);
            this.HeaderFileButton.Text = "Header file...";
            this.HeaderFileButton.Click += new System.EventHandler(this.HeaderFileButton_Click);
            // 
            // MessagesList
            // 
            this.MessagesList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.MessagesList.IntegralHeight = false;
            this.MessagesList.Location = new Point(12, 135);
            this.MessagesList.Name = "MessagesList";
            this.MessagesList.Size = new Size(200, 414);
            // 
            // MediaDialog
            // 
            this.MediaDialog.Filter = "All files (*.*)|*.*";
            // 
            // ReportSaveDialog
            // 
            this.ReportSaveDialog.DefaultExt = "csv";
            this.ReportSaveDialog.Filter = "Report (*.csv)|*.csv";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 561);
            this.Controls.Add(this.OpenButton);
            this.Controls.Add(this.SaveAsButton);
            this.Controls.Add(this.ContactsGrid);
            this.Controls.Add(this.SendButton);
            this.Controls.Add(this.SaveReportButton);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.TokenLabel);
            this.Controls.Add(this.TokenBox);
            this.Controls.Add(this.PhoneLabel);
            this.Controls.Add(this.PhoneBox);
            this.Controls.Add(this.AccountLabel);
            this.Controls.Add(this.AccountBox);
            this.Controls.Add(this.CheckButton);
            this.Controls.Add(this.LoadTemplatesButton);
            this.Controls.Add(this.TemplatesBox);
            this.Controls.Add(this.AddMessageButton);
            this.Controls.Add(this.HeaderLinkLabel);
            this.Controls.Add(this.LinkBox);
            this.Controls.Add(this.CaptionLabel);
            this.Controls.Add(this.CaptionBox);
            this.Controls.Add(this.HeaderFileButton);
            this.Controls.Add(this.MessagesList);
            this.Name = "MainForm";
            this.Text = "WhatSender";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ContactsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button OpenButton;
        private Button SaveAsButton;
        private DataGridView ContactsGrid;
        private OpenFileDialog OpenDialog;
        private SaveFileDialog CampaignSaveDialog;
        private Button SendButton;
        private Button SaveReportButton;
        private Label StatusLabel;
        private Label TokenLabel;
        private TextBox TokenBox;
        private Label PhoneLabel;
        private TextBox PhoneBox;
        private Label AccountLabel;
        private TextBox AccountBox;
        private Button CheckButton;
        private Button LoadTemplatesButton;
        private ComboBox TemplatesBox;
        private Button AddMessageButton;
        private Label HeaderLinkLabel;
        private TextBox LinkBox;
        private Label CaptionLabel;
        private TextBox CaptionBox;
        private Button HeaderFileButton;
        private ListBox MessagesList;
        private OpenFileDialog MediaDialog;
        private SaveFileDialog ReportSaveDialog;
    }
}
