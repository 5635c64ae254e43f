/*
 * Tests the document upload page. A file is picked or a photo taken through host commands, the
 * page shows its details or a preview, and Submit posts it to the Agency server. The test then
 * reads back the server's /documents list. TempFile writes the input files into fresh folders,
 * Documents fetches what the server received, and Shown with All finds page elements that the
 * host's text output leaves out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using AndroidHost;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RALRIVEL.Tests
{
    public class DocumentsTests
    {
        /// <summary>Logs in and opens the upload page the way the code reaches it: resolved by its view model (no menu entry leads there).</summary>
        static Host OpenUpload(Agency agency)
        {
            var host = App.Start(agency.Url);
            host.LogIn();
            Assert.Contains("<Choose a document>", host.Run("open UploadDocumentsPageViewModel"));
            return host;
        }

        static string TempFile(string name, byte[] bytes)
        {
            // A new GUID folder for each call keeps same-named files from different tests apart,
            // while the file name the page displays stays as given.
            var path = Path.Combine(Path.GetTempPath(), "ralrivel-tests", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Blocking GET of what the server received, parsed into a JSON array whose objects carry
        /// FileDoc, FileType and Note.
        /// </summary>
        static JsonElement Documents(Agency agency) => JsonDocument.Parse(new HttpClient().GetStringAsync(agency.Url + "/documents").Result).RootElement;

        /// <summary>The element of a type on the page shown, for what the host does not print (images).</summary>
        internal static T Shown<T>() => All(HeadlessPlatform.CurrentPage).OfType<T>().Single();

        /// <summary>
        /// Pre-order walk of the logical tree: each element comes before all of its descendants.
        /// </summary>
        static IEnumerable<Element> All(Element element) => ((IElementController)element).LogicalChildren.SelectMany(All).Prepend(element);

        [Fact]
        public void PickedPdfShowsItsDetailsAndSubmitSendsItsBytes()
        {
            using var agency = new Agency();
            var host = OpenUpload(agency);
            // The 9-byte PDF header plus 1991 filler bytes makes 2000 bytes, which the page shows
            // as 2.0 KB.
            var pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n" + new string('x', 1991));
            host.Run("pick " + TempFile("letter.pdf", pdf));

            var screen = host.Run("tap Choose a document");
            Assert.Contains("Document Name\nletter.pdf\nDocument Type\nPDF\nDocument Size\n2.0 KB\n", screen);
            // Typing 105 characters still shows 0 remaining, so the counter stops at zero.
            Assert.Contains("Characters remaining : 0", host.Run("type Enter a description=" + new string('d', 105)));
            host.Run("tap Submit");

            var document = Documents(agency).EnumerateArray().Single();
            // The server receives the file bytes as Base64 and the extension, with its dot, as the
            // type.
            Assert.Equal(Convert.ToBase64String(pdf), document.GetProperty("FileDoc").GetString());
            Assert.Equal(".pdf", document.GetProperty("FileType").GetString());
        }

        [Fact]
        public void PhotoShowsItsPreviewAndSubmitSendsIt()
        {
            using var agency = new Agency();
            var host = OpenUpload(agency);
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
            host.Run("photo " + TempFile("receipt.png", png));

            var screen = host.Run("tap Take a photo");
            Assert.StartsWith("== Upload Document ==", screen);
            // A photo shows a preview image instead of the name, type and size lines.
            Assert.DoesNotContain("Document Name", screen);
            Assert.NotNull(Shown<Image>().Source);
            host.Run("type Enter a description=Pay stub");
            host.Run("tap Submit");

            var document = Documents(agency).EnumerateArray().Single();
            Assert.Equal(Convert.ToBase64String(png), document.GetProperty("FileDoc").GetString());
            Assert.Equal(".png", document.GetProperty("FileType").GetString());
            Assert.Equal("Pay stub", document.GetProperty("Note").GetString());
        }

        [Fact]
        public void ShortDescriptionAndRefusedUploadShowTheirAlertsAndTheUserCanTryAgain()
        {
            using var agency = new Agency();
            var host = OpenUpload(agency);
            host.Run("pick " + TempFile("empty.pdf", new byte[0]));
            host.Run("tap Choose a document");

            // Two characters leave 98 remaining, which puts the limit at 100; a description this
            // short is refused when submitted.
            Assert.Contains("Characters remaining : 98", host.Run("type Enter a description=ab"));
            Assert.Contains("[alert] : Please enter a description [OK]", host.Run("tap Submit"));
            host.Run("answer OK");
            // Nothing reached the server from the refused submit.
            Assert.Equal(0, Documents(agency).GetArrayLength());

            host.Run("type Enter a description=Empty file");
            // An empty file with an accepted description ends in the failure alert. The page keeps
            // Submit on screen so the user can try again.
            var screen = host.Run("tap Submit");
            Assert.Contains("[alert] Failure: Failed to submit [OK]", screen);
            Assert.Contains("<Submit>\n", screen);
        }
    }
}
