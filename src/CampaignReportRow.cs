using System;

namespace WhatSender
{
    /// <summary>
    /// One send of a campaign run: to whom, which message, when, and how it went.
    /// </summary>
    public class CampaignReportRow
    {
        public string Number;
        public string Message;
        public DateTime Time;
        public string Status;
        public string Details;
    }
}
