using WhatSender.Models;

namespace WhatSender
{
    /// <summary>
    /// One message of a campaign: the template to send, its header media and how many body and
    /// footer values it takes. Stored inside the campaign by XmlSerializer.
    /// </summary>
    public class WAMessage
    {
        public apiTemplate Template;
        public string HeaderMediaID;
        public string HeaderMediaCaption;
        public string HeaderMediaLink;
        public string HeaderMediaFileName;
        public int BodyNumberOfVariables;
        public int FooterNumberOfVariables;
    }
}
