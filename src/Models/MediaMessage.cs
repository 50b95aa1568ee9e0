/*
 * A message to one recipient of a given type, whose image holds only an id.
 */
namespace WhatSender.Models
{
    public class MediaMessage
    {
        public string messaging_product { get; set; }
        public string recipient_type { get; set; }
        public string to { get; set; }
        public string type { get; set; }
        public Image image { get; set; }
    }
}
