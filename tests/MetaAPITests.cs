/*
 * Exercises MetaAPI against the server at the ApiUrl held in Program.AppSettings, with connection
 * checks, template loading, and template, text and media sends. Each send returns "ok!" on
 * success. On failure it returns text split by '|' into a status, an error message and the request
 * JSON. The constants and the SpringOffer helper are shared with MainFormTests.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WhatSender.Models;
using Xunit;

namespace WhatSender.Tests
{
    /// <summary>
    /// Runs against the Graph API stand-in that tests/run starts, with the ids of its appsettings.json.
    /// </summary>
    public class MetaAPITests
    {
        /// <summary>
        /// These values are internal so MainFormTests can configure the form with the same
        /// credentials.
        /// </summary>
        internal const string Token = "stand-in-token", PhoneNumberID = "100200300", BusinessAccountID = "900800700";
        private readonly MetaAPI Api;

        public MetaAPITests()
        {
            // Only the URL goes into the settings; the credentials are passed to the MetaAPI
            // constructor instead.
            Program.AppSettings = new Settings() { ApiUrl = "http://127.0.0.1:5080" };
            Api = new MetaAPI(Token, PhoneNumberID, BusinessAccountID);
        }

        internal static async Task<WAMessage> SpringOffer(MetaAPI Api)
        {
            // Single throws if spring_offer is missing or listed twice, which fails any test that
            // uses this helper.
            apiTemplate template = (await Api.LoadAvailableTemplates()).Single(t => t.name == "spring_offer");
            return new WAMessage() { Template = template, HeaderMediaLink = "https://example.com/spring.png", BodyNumberOfVariables = 2 };
        }

        [Fact]
        public async Task CheckConnectionIsTrueOnlyWithTheRightToken()
        {
            Assert.True(await Api.CheckConnection());
            // A wrong token is expected to give false rather than throw.
            Assert.False(await new MetaAPI("wrong", PhoneNumberID, BusinessAccountID).CheckConnection());
        }

        [Fact]
        public async Task LoadAvailableTemplatesKeepsOnlyApprovedOnes()
        {
            var templates = await Api.LoadAvailableTemplates();

            // Unapproved templates are dropped, and the server's order is kept.
            Assert.Equal(new[] { "spring_offer", "invoice" }, templates.Select(t => t.name));
            Assert.Equal("IMAGE", templates[0].components[0].format);
        }

        [Fact]
        public async Task SendTemplateMessageNeedsAllBodyValues()
        {
            WAMessage message = await SpringOffer(Api);

            // Five values succeed even though only the first two are filled, while a single value
            // fails, so the body needs at least its two values.
            Assert.Equal("ok!", Api.SendTemplateMessage("15550001", message, new[] { "Ann", "A1", "", "", "" }));
            string[] failure = Api.SendTemplateMessage("15550001", message, new[] { "Ann" }).Split('|');
            Assert.Equal("Bad Request", failure[0]);
            Assert.Contains("The body takes 2 parameters, 1 given.", failure[1]);
            Assert.Contains("\"to\":\"15550001\"", failure[2]);
            apiTemplate invoice = (await Api.LoadAvailableTemplates()).Single(t => t.name == "invoice");
            // The invoice template needs no body values, so an empty array is enough.
            Assert.Equal("ok!", Api.SendTemplateMessage("15550001", new WAMessage() { Template = invoice, HeaderMediaLink = "https://example.com/invoice.pdf" }, new string[0]));
        }

        [Fact]
        public void SendTextMessageIsSent()
        {
            Assert.Equal("ok!", Api.SendTextMessage("15550001", "Hello"));
        }

        [Fact]
        public async Task SendMediaMessageTakesAnUploadedId()
        {
            string file = Path.ChangeExtension(Path.GetTempFileName(), ".png");
            // The file gets a few bytes so the upload has content. Its extension was changed to
            // .png before writing.
            File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71 });

            string id = await Api.UploadMedia(file);

            Assert.False(string.IsNullOrEmpty(id));
            Assert.Equal("ok!", Api.SendMediaMessage("15550001", id));
            // An id the server never issued fails with the same '|'-separated format.
            Assert.StartsWith("Bad Request|", Api.SendMediaMessage("15550001", "unknown"));
            // The upper-case ".JPEG" extension must also upload and return an id.
            string photo = Path.ChangeExtension(file, ".JPEG");
            File.Move(file, photo);
            Assert.False(string.IsNullOrEmpty(await Api.UploadMedia(photo)));
        }
    }
}
