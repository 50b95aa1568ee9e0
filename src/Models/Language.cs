/*
 * A language given only by its code. Template.language holds one.
 */
namespace WhatSender.Models
{
    public class Language
    {
        public string code { get; set; }
    }
}
