/*
 * An image object that carries only an id.
 */
namespace WhatSender.Models
{
    public class Image
    {
        public string id { get; set; }
    }
}
