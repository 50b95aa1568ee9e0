/*
 * A TemplateMediaObject with nothing added, used for image parameters.
 */
namespace WhatSender.Models
{
    public class TemplateMediaObjectImage : TemplateMediaObject
    {
    }
}
