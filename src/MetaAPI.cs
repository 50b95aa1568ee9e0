/*
 * Sends messages and media through the WhatsApp Cloud API for one account, and reads that
 * account's message templates. The constructor stores the access key, phone number ID and business
 * account ID, and each method builds its endpoint from these plus the configured base URL. The
 * send methods build a typed message object, serialize it to JSON with System.Text.Json and pass
 * the string to SendQuery, which posts it to the phone number's messages endpoint and turns the
 * reply into a status string. UploadMedia posts a local file to the media endpoint and returns the
 * ID the API assigns, which SendMediaMessage or a template header can then reference.
 * CheckConnection and LoadAvailableTemplates both read the business account's template list: the
 * first looks only at the status code, the second keeps the approved templates.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WhatSender.Models;
namespace WhatSender
{
    public class MetaAPI
    {
        /// <summary>
        /// Read from the application settings when the instance is created. UploadMedia and the
        /// template calls add a slash after it, while SendQuery passes it to RestClient as the base
        /// for a relative resource path.
        /// </summary>
        private string ApiUrl = Program.AppSettings.ApiUrl;
        /// <summary>
        /// Sent as the Bearer token on every request; the template calls also put it in the query
        /// string as access_token.
        /// </summary>
        private string ApiKey = "";
        /// <summary>
        /// Selects the sending number for message posts and media uploads.
        /// </summary>
        private string ApiPhoneNumberID = "";
        /// <summary>
        /// Used only to reach the message_templates endpoint.
        /// </summary>
        private string ApiBusinessAccountID = "";

        /// <summary>
        /// Stores the three values as given, without checking them, so an empty or wrong value only
        /// shows up when a request fails.
        /// </summary>
        public MetaAPI(string Key,string PhoneId, string BusinessAccountID) {

            ApiKey = Key;
            ApiPhoneNumberID = PhoneId;
            ApiBusinessAccountID = BusinessAccountID;
        }

        /// <summary>
        /// Builds a template message from the template definition in Message.Template and returns
        /// SendQuery's result, which is "ok!" on HTTP 200 and an error string otherwise. Only the
        /// HEADER, BODY and FOOTER components of the definition are read; components of any other
        /// type add nothing.
        /// </summary>
        public string SendTemplateMessage(string ToPhone,WAMessage Message,string[] Variables)
        {
            // Only the language code is copied from the definition; components are filled only in
            // the branch below.
            Template template = new Template() { name = Message.Template.name, language = new Language() { code = Message.Template.language } };

            // Components are built whenever Variables is given, even empty, so a media header is
            // sent without body values. With null the template is sent by name and language alone.
            if (Variables != null) {

                List<TemplateComponent> Components = new List<TemplateComponent>();

                // Walks the template's own component definitions, so the components sent keep the
                // template's order; a null list throws NullReferenceException.
                foreach (apiTemplateComponent templateObjectComponent in Message.Template.components) {

                    // A header gets a parameter only when its format is VIDEO, DOCUMENT or IMAGE;
                    // a TEXT header ends up with no parameters and is dropped at the length check
                    // below.
                    if (templateObjectComponent.type == "HEADER")
                    {
                        TemplateComponent templateComponent = new TemplateComponent() { type = "header" };

                        List<TemplateComponentParameter> templateCoponentParameters = new List<TemplateComponentParameter>();

                        // Empty strings become null, so ID, caption and link each carry either a
                        // real value or null, never an empty string.
                        if (templateObjectComponent.format == "VIDEO")
                        {
                            templateCoponentParameters.Add(new TemplateComponentParameter()
                            {
                                type = "video",
                                video = new TemplateMediaObjectVideo()
                                {
                                    id = String.IsNullOrEmpty(Message.HeaderMediaID)?null : Message.HeaderMediaID,
                                    caption = String.IsNullOrEmpty(Message.HeaderMediaCaption) ? null : Message.HeaderMediaCaption,
                                    link = String.IsNullOrEmpty(Message.HeaderMediaLink) ? null : Message.HeaderMediaLink
                                }
                            });
                        }

                        // A document header carries a file name where the other media types carry
                        // a caption.
                        if (templateObjectComponent.format == "DOCUMENT")
                        {
                            templateCoponentParameters.Add(new TemplateComponentParameter()
                            {
                                type = "document",
                                document = new TemplateMediaObjectDocument()
                                {
                                    id = String.IsNullOrEmpty(Message.HeaderMediaID) ? null : Message.HeaderMediaID,
                                    filename = String.IsNullOrEmpty(Message.HeaderMediaFileName) ? null : Message.HeaderMediaFileName,
                                    link = String.IsNullOrEmpty(Message.HeaderMediaLink) ? null : Message.HeaderMediaLink
                                }
                            });
                        }

                        if (templateObjectComponent.format == "IMAGE")
                        {
                            templateCoponentParameters.Add(new TemplateComponentParameter()
                            {
                                type = "image",
                                image = new TemplateMediaObjectImage()
                                {
                                    id = String.IsNullOrEmpty(Message.HeaderMediaID) ? null : Message.HeaderMediaID,
                                    caption = String.IsNullOrEmpty(Message.HeaderMediaCaption) ? null : Message.HeaderMediaCaption,
                                    link = String.IsNullOrEmpty(Message.HeaderMediaLink) ? null : Message.HeaderMediaLink
                                }
                            });
                        }

                        // A header that received no parameter, such as a text header, is left out
                        // rather than sent with an empty parameter list.
                        templateComponent.parameters = templateCoponentParameters.ToArray();
                        if (templateComponent.parameters.Length > 0) {
                            Components.Add(templateComponent);
                        }
                    }

                    if (templateObjectComponent.type == "BODY")
                    {
                        // With BodyNumberOfVariables at zero no body component is sent, even when
                        // Variables has values.
                        if (Message.BodyNumberOfVariables > 0)
                        {
                            TemplateComponent templateComponent = new TemplateComponent() { type = "body" };
                            List<TemplateComponentParameter> templateCoponentParameters = new List<TemplateComponentParameter>();
                            // Takes at most BodyNumberOfVariables values from the start of
                            // Variables: with 3 expected and 2 given, only 2 parameters go out. A
                            // value that is exactly empty is sent as one space, and any other
                            // value is trimmed, so "  a " becomes "a"; a null element throws when
                            // trimmed.
                            for (int i = 0; i < Variables.Length && i < Message.BodyNumberOfVariables; i++)
                            { templateCoponentParameters.Add(new TemplateComponentParameter() { text = Variables[i]=="" ? " " : Variables[i].Trim(), type = "text" }); }
                            templateComponent.parameters = templateCoponentParameters.ToArray();
                            Components.Add(templateComponent);
                        }
                    }

                    if (templateObjectComponent.type == "FOOTER")
                    {
                        if (Message.FooterNumberOfVariables > 0)
                        {
                            TemplateComponent templateComponent = new TemplateComponent() { type = "footer" };
                            List<TemplateComponentParameter> templateCoponentParameters = new List<TemplateComponentParameter>();
                            // Footer values are also read from index 0 of Variables, and they are
                            // sent as they are, without trimming or replacing empty strings.
                            for (int i = 0; i < Variables.Length && i < Message.FooterNumberOfVariables; i++)
                            { templateCoponentParameters.Add(new TemplateComponentParameter() { text = Variables[i], type = "text" }); }
                            templateComponent.parameters = templateCoponentParameters.ToArray();
                            Components.Add(templateComponent);
                        }
                    }

                }

                // When no component matched, an empty array is assigned, so components is still
                // set.
                template.components = Components.ToArray(); 
            }
            

            // Serializing as object makes System.Text.Json write the properties of the runtime
            // type, TemplateMessage.
            string json = System.Text.Json.JsonSerializer.Serialize<object>(new TemplateMessage()
            {
                messaging_product = "whatsapp",
                to = ToPhone,
                type = "template",
                template = template
            });

            return this.SendQuery(json);
        }

        /// <summary>
        /// Sends Text as a plain text message with link previews turned off; the result is
        /// SendQuery's status string.
        /// </summary>
        public string SendTextMessage(string ToPhone,string Text) {
            string json = System.Text.Json.JsonSerializer.Serialize<object>(new TextMessage()
            {
                messaging_product = "whatsapp",
                recipient_type = "individual",
                to = ToPhone,
                type = "text",
                text = new WhatSender.Models.Text()
                {
                    preview_url = false,
                    body = Text
                }
            });

            return this.SendQuery(json);
        }

        /// <summary>
        /// Sends media that has already been uploaded, referenced by the ID UploadMedia returns.
        /// Because the type is fixed to image, the ID has to be an image ID.
        /// </summary>
        public string SendMediaMessage(string ToPhone, string MediaId)
        {
            string json = System.Text.Json.JsonSerializer.Serialize<object>(new MediaMessage()
            {
                messaging_product = "whatsapp",
                recipient_type = "individual",
                to = ToPhone,
                type = "image",
                image = new Image()
                {
                    id = MediaId
                }
            });

            return this.SendQuery(json);
        }

        /// <summary>
        /// Posts the file at filePath as multipart form data with the fields messaging_product and
        /// file, and returns the media ID from the JSON reply. A reply that cannot be parsed shows
        /// its error in a message box and yields an empty string; a parsed reply with no id yields
        /// null.
        /// </summary>
        public async Task<string> UploadMedia(string filePath) {

            FileInfo fileInfo = new FileInfo(filePath);

            string fileName = fileInfo.Name;
            // Lowercased so that .JPG and .jpg select the same content type below.
            string extension = fileInfo.Extension.ToLowerInvariant();

            // The endpoint is the base URL, then API version v13.0, the phone number ID and
            // /media.
            string apiUrl = string.Format("{0}/v13.0/{1}/media", ApiUrl, ApiPhoneNumberID);

            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(apiUrl);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", ApiKey);

                using (var multipartFormContent = new MultipartFormDataContent())
                {
                    //Add This part to specify to WhatsApp what is use for the upload
                    multipartFormContent.Add(new StringContent("whatsapp"), "messaging_product");

                    // A missing file throws here, before any request is sent. The stream is
                    // disposed together with the multipart content when the using block ends.
                    var fileStreamContent = new StreamContent(File.OpenRead(filePath));

                    // The content type is chosen by the extension in any case; an unlisted
                    // extension gets no content type.
                    if (extension == ".png") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("image/png");
                    if (extension == ".jpg" || extension == ".jpeg") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
                    if (extension == ".pdf") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
                    if (extension == ".doc") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/msword");
                    if (extension == ".docx") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
                    if (extension == ".avi") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("video/x-msvideo");
                    if (extension == ".mp4") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("video/mp4");
                    if (extension == ".ppt") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-powerpoint");
                    if (extension == ".pptx") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.presentationml.presentation");
                    if (extension == ".txt") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("text/plain");
                    if (extension == ".xls") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                    if (extension == ".xlsx") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                    if (extension == ".zip") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("application/zip");
                    if (extension == ".mp3") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("audio/mpeg");
                    if (extension == ".mpeg") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("video/mpeg");
                    if (extension == ".htm") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("text/html");
                    if (extension == ".html") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("text/html");
                    if (extension == ".csv") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("text/csv");
                    if (extension == ".aac") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("audio/aac");
                    if (extension == ".mov") fileStreamContent.Headers.ContentType = new MediaTypeHeaderValue("video/quicktime");

                    // The third argument sends the file's own name, such as report.pdf, with the
                    // part.
                    multipartFormContent.Add(fileStreamContent, "file", fileName);

                    //Here you get the answer from the API
                    var response = await httpClient.PostAsync(apiUrl, multipartFormContent).Result.Content.ReadAsStringAsync();

                    // Only parsing is guarded here; exceptions from the post itself propagate to
                    // the caller.
                    try
                    {
                        MediaUploadResponse mediaUploadResponse = JsonConvert.DeserializeObject<MediaUploadResponse>(response);
                        return mediaUploadResponse.id;
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message);
                        return "";
                    }
                    
                }
            }

        }

        /// <summary>
        /// Returns true for any 2xx status from the template list and false for any other status,
        /// so it tests both the key and the business account ID. Network exceptions are not caught.
        /// </summary>
        public async Task<bool> CheckConnection()
        {
            // The key goes both into the access_token query parameter and into the Authorization
            // header.
            string apiUrl = string.Format("{0}/v13.0/{1}/message_templates?access_token={2}", ApiUrl, ApiBusinessAccountID,ApiKey);

            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(apiUrl);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", ApiKey);

                HttpResponseMessage response = httpClient.GetAsync(apiUrl).Result;

                string responseString = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Returns the templates whose status is APPROVED, parsed from the reply's first property,
        /// so templates with any other status are left out. A reply that is JSON null or an empty
        /// object yields an empty list.
        /// </summary>
        public async Task<List<apiTemplate>> LoadAvailableTemplates()
        {
            List<apiTemplate> Templates = new List<apiTemplate>();

            
             string apiUrl = string.Format("{0}/v13.0/{1}/message_templates?access_token={2}", ApiUrl, ApiBusinessAccountID, ApiKey);

            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri(apiUrl);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", ApiKey);

                string response = await httpClient.GetAsync(apiUrl).Result.Content.ReadAsStringAsync();

                JObject responseObject = JsonConvert.DeserializeObject<JObject>(response);

                

                if (responseObject != null && responseObject.HasValues)
                {
                    // The first First is the reply's first property, the second is that property's
                    // array value, and the third is the array's first element; Next then steps
                    // through the elements. For {"data":[a,b],...} the loop visits a and then b.
                    for (var i = responseObject.First.First.First; i != null; i = i.Next)
                    {

                        // Each element is turned back into text and parsed again as apiTemplate.
                        apiTemplate template = JsonConvert.DeserializeObject<apiTemplate>(i.ToString());

                        if (template.status == "APPROVED")
                        {
                            Templates.Add(template);
                        }
                        

                    }

                }
            }

            return Templates;
        }

        /// <summary>
        /// Posts JsonData to the base URL plus v13.0/{phone number ID}/messages. It returns "ok!"
        /// only for status 200; any other status returns the status description, the body and the
        /// sent JSON joined by '|', and a thrown exception returns its message.
        /// </summary>
        public string SendQuery(string JsonData)
        {
            // A new RestClient is created for each call, with ApiUrl as the base that the resource
            // path is appended to.
            var client = new RestClient(ApiUrl);

            var request = new RestRequest();
            request.Method = Method.Post;
            request.Resource = string.Format("v13.0/{0}/messages",ApiPhoneNumberID);

            request.AddHeader("Authorization", string.Format("Bearer {0}",this.ApiKey));
            request.AddHeader("User-Agent", "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.2; WOW64; Trident/6.0)");
            request.AddHeader("Accept", "*/*");
            request.AddHeader("Connection", "keep-alive");
            request.AddHeader("Content-Type", "application/json");

            request.RequestFormat = DataFormat.Json;

            try
            {
                // JsonData is already serialized text, and it goes in as the body of the request.
                request.AddBody(JsonData);
                var response = client.Execute(request);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return "ok!";
                }
                else
                {
                    // Newlines in the body are turned into spaces, so a 400 reply gives one line
                    // such as "Bad Request|{...}|{sent json}". A null body makes Replace throw,
                    // and the catch below then returns that exception's message.
                    return string.Format("{0}|{1}|{2}",response.StatusDescription,response.Content.Replace("\n", " "),JsonData);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }

    }
}
