/*
 * A template given by name and language, with its components and their parameters.
 */
namespace WhatSender.Models
{
    public class Template
    {
        public string name { get; set; }
        public Language language { get; set; }
        public TemplateComponent[] components { get; set; }
    }
}
