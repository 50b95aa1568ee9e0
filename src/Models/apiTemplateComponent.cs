/*
 * One listed component given by type, format and text. CountVariables counts the {{n}}
 * placeholders in that text.
 */
namespace WhatSender.Models
{
    public class apiTemplateComponent
    {
        public string type { get; set; }
        public string format { get; set; }
        public string text { get; set; }
    }
}
