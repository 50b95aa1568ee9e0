/*
 * A response that holds only an id string.
 */
namespace WhatSender.Models
{
    public class MediaUploadResponse
    {
        public string id { get; set; }
    }
}
