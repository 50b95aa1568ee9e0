/*
 * A TemplateMediaObject with nothing added, used for video parameters.
 */
namespace WhatSender.Models
{
    public class TemplateMediaObjectVideo : TemplateMediaObject
    {
    }
}
