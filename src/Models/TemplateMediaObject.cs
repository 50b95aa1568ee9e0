/*
 * Carries a media item's id, caption and link as plain strings.
 */
using Newtonsoft.Json;

namespace WhatSender.Models
{
    public class TemplateMediaObject
    {
        public string id { get; set; }
        public string caption { get; set; }
        public string link { get; set; }
    }
}
