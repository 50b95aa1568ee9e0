/*
 * Holds a recipient number, five variable values, and whether and when its message was sent.
 */
using System;

namespace WhatSender
{
    public class Contact
    {
        public string Number;
        public string[] Variables;
        public DateTime MessageSent { get; set; }
        public bool Sent { get; set; }
        public Contact()
        {
            Variables = new string[] { "", "", "", "", "" };
            Sent = false;
        }
    }
}
