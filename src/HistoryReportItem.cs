/*
 * Pairs a report file path with a display title, which ToString returns.
 */
using System;
using System.IO;

namespace WhatSender
{
    public class HistoryReportItem
    {
        public string FileName;
        public string Title;

        public HistoryReportItem(string Guid, string ReportFileName)
        {
            string GuidPrefix = $"{Guid}-";
            FileName = ReportFileName;
            FileInfo file = new FileInfo(FileName);
            // Guid abc and file path dir/abc-June.html give title June; every occurrence is
            // removed, not only a prefix.
            Title = file.Name.Replace(GuidPrefix, "").Replace(".html", "");
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
