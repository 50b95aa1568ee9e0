/*
 * Holds a campaign's contacts, outgoing messages, received messages and auto-reply rules, and
 * saves or loads the whole object as XML. Save with no arguments writes to FileName or, while
 * FileName is empty, to a temp file named by Guid in the user's local app data campaigns folder. A
 * user save to a chosen path deletes that temp file, clears LastGuid in the settings and keeps the
 * path as FileName. Load reads a file back, and on any failure returns a new campaign and stores
 * its Guid as LastGuid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace WhatSender
{
    public class Campaign
    {
        public List<Contact> Contacts;
        public List<WAMessage> Messages;
        public List<RecievedMessage> RecievedMessages;
        public bool AutoReply;
        public List<AutoReplyRule> AutoReplyRules;
        public String FileName = "";
        /// <summary>
        /// Names the temp file while FileName is empty; a loaded campaign gets its saved value
        /// back, replacing the one the constructor made.
        /// </summary>
        public String Guid = "";
        public Campaign()
        {
            Guid = global::System.Guid.NewGuid().ToString();
            Contacts = new List<Contact>();
            Messages = new List<WAMessage>();
            RecievedMessages = new List<RecievedMessage>();
            AutoReplyRules = new List<AutoReplyRule>();

        }
        public void Save()
        {
            if(FileName != "")
            {
                Save(FileName);
            }
            else
            {
                string FName = string.Format("{0}\\campaigns\\{1}.tmp", Application.LocalUserAppDataPath, Guid);
                Save(FName);
            }

        }
        public bool Save(String FName, bool UserAction = false)
        {
            // Creates the campaigns folder so the temp path used by Save() can be written.
            Directory.CreateDirectory(Application.LocalUserAppDataPath + @"\campaigns");
            if(UserAction)
            {
                
                // Only the first user save of an unnamed campaign removes the temp file; if that
                // fails, the error is shown and the save still goes ahead.
                if(FileName == "")
                {
                    try
                    {

                        File.Delete(string.Format("{0}\\campaigns\\{1}.tmp", Application.LocalUserAppDataPath, Guid));
                        Program.AppSettings.LastGuid = "";
                        Program.AppSettings.Save(Program.SettingFileName);
                    }
                    catch (Exception Ex)
                    {
                        MessageBox.Show(Ex.Message);
                    }
                }
                // From here on, Save() with no arguments writes to this path instead of the temp
                // file.
                FileName = FName;
            }


            XmlSerializer xs = new XmlSerializer(typeof(Campaign));
            try
            {
                using (StreamWriter writer = new StreamWriter(FName))
                {
                    xs.Serialize(writer, this);
                }
                return true;
            }
            catch (Exception Ex)
            {
                // Any write or serialization failure is shown and reported as false.
                MessageBox.Show(Ex.Message);
                return false;
            }

        }
        public static Campaign Load(string FName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Campaign));
            try
            {
                using (StreamReader reader = new StreamReader(FName))
                {
                    Campaign campaign = (Campaign)serializer.Deserialize(reader);
                    reader.Close();
                    return campaign;
                }
            }
            catch
            {
                // Any read or parse failure, including a missing file, gives an empty campaign
                // whose new Guid is stored as LastGuid.
                Campaign campaign = new Campaign();
                Program.AppSettings.LastGuid = campaign.Guid;
                Program.AppSettings.Save(Program.SettingFileName);
                return campaign;
            }

        }
    }
}
