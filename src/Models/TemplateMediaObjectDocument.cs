/*
 * A TemplateMediaObject that adds a file name, used for document parameters.
 */
namespace WhatSender.Models
{
    public class TemplateMediaObjectDocument : TemplateMediaObject
    {
        public string filename { get; set; }
    }
}
