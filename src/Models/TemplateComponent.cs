/*
 * One component, given by its type, with the parameters that fill it.
 */
namespace WhatSender.Models
{
    public class TemplateComponent
    {
        public string type { get; set; }
        public TemplateComponentParameter[] parameters { get; set; }
    }
}
