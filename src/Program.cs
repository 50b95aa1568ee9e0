using System;
using System.Windows.Forms;

namespace WhatSender
{
    public static class Program
    {
        public static Settings AppSettings = new Settings();
        public static String SettingFileName = "";

        [STAThread]
        static void Main()
        {
            SettingFileName = Application.LocalUserAppDataPath + @"\settings.xml";
            AppSettings = Settings.Load(SettingFileName);
            // Reopens the campaign that was left unsaved; when its file is missing, Load makes a
            // new campaign and saves its Guid as LastGuid.
            Campaign campaign = Campaign.Load(string.Format("{0}\\campaigns\\{1}.tmp", Application.LocalUserAppDataPath, AppSettings.LastGuid));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(campaign));
        }
    }
}
