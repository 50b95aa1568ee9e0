/*
 * Text content made of a body string and a preview_url flag.
 */
namespace WhatSender.Models
{
    public class Text
    {
        public bool preview_url { get; set; }
        public string body { get; set; }
    }
}
