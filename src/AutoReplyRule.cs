namespace WhatSender
{
    /// <summary>
    /// A rule of the campaign's auto-reply; stored with the campaign, nothing reads its members.
    /// </summary>
    public class AutoReplyRule
    {
    }
}
