/*
 * One parameter with a type and either text or a video, document or image media object.
 */
namespace WhatSender.Models
{
    public class TemplateComponentParameter
    {
        public string type { get; set; }
        public string text { get; set; }
        public TemplateMediaObjectVideo video { get; set; }
        public TemplateMediaObjectDocument document { get; set; }
        public TemplateMediaObjectImage image { get; set; }
    }
}
