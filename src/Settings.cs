using System;
using System.IO;
using System.Xml.Serialization;

namespace WhatSender
{
    /// <summary>
    /// The program's settings, stored by XmlSerializer in Program.SettingFileName.
    /// </summary>
    public class Settings
    {
        public String LastGuid = "";
        // Where MetaAPI sends its requests.
        public String ApiUrl = "https://graph.facebook.com";
        public String AccessToken = "";
        public String PhoneNumberID = "";
        public String BusinessAccountID = "";

        public void Save(string FName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Settings));
            using (StreamWriter writer = new StreamWriter(FName))
            {
                xs.Serialize(writer, this);
            }
        }
        public static Settings Load(string FName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            try
            {
                using (StreamReader reader = new StreamReader(FName))
                {
                    return (Settings)serializer.Deserialize(reader);
                }
            }
            catch
            {
                // A missing or unreadable file gives the default settings.
                return new Settings();
            }
        }
    }
}
