/*
 * A template as listed, with its language as a plain string, unlike Template, and a status and
 * components.
 */
namespace WhatSender.Models
{
    public class apiTemplate
    {
        public string name { get; set; }
        public string language { get; set; }
        public string status { get; set; }
        public apiTemplateComponent[] components { get; set; }
    }
}
