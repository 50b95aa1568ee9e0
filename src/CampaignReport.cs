using System;
using System.Collections.Generic;
using System.IO;

namespace WhatSender
{
    public class CampaignReport
    {
        public List<CampaignReportRow> Rows;

        public CampaignReport()
        {
            Rows = new List<CampaignReportRow>();
        }

        public void Save(string FileName)
        {
            //save csv file
            var Content = $"\"Contact number\",\"Message\",\"Time\",\"Status\",\"Detail\"," + Environment.NewLine;
            // Creating the file with the header first means an earlier report at the same path is
            // replaced, not appended to.
            System.IO.File.WriteAllText(FileName, Content);
            foreach (CampaignReportRow row in Rows)
            {
                // Field values are wrapped in quotes with inner quotes doubled, and Time uses the
                // current culture's short date and time.
                Content = $"\"{row.Number?.Replace("\"", "\"\"")}\",\"{row.Message?.Replace("\"", "\"\"")}\",\"{row.Time:g}\",\"{row.Status}\",\"{row.Details?.Replace("\"", "\"\"")}\"{Environment.NewLine}";
                System.IO.File.AppendAllText(FileName, Content);
            }
        }
    }
}
