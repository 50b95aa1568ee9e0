/*
 * A message to one recipient whose content is a Template rather than text or media.
 */
namespace WhatSender.Models
{
    public class TemplateMessage
    {
        public string messaging_product { get; set; }
        public string to { get; set; }
        public string type { get; set; }
        public Template template { get; set; }
    }
}
