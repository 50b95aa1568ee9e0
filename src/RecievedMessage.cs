/*
 * Plain data holder for one received message: date, sender, sender name, text.
 */
using System;

namespace WhatSender
{
    public class RecievedMessage
    {
        public DateTime Date { get; set; }
        public string Sender { get; set; }
        public string SenderName { get; set; }
        public string Message { get; set; }

    }
}
