/*
 * Tests the library's browser-facing services through bUnit's JS interop: the media query
 * component's four width bands, the dictation transcript service, the base64 file download and the
 * prompt module. Each test either sets up a JS result and checks what the code reports, or lets
 * Loose mode absorb the calls and verifies the invocation afterwards.
 */
using Framework.Presentation.PWAComponents.Controls;

namespace Framework.Presentation.PWAComponents.Tests
{
    public class ServiceTests : LibraryTest
    {
        [Fact]
        public void MediaQueryReportsEachWidthBandFromTheBrowser()
        {
            // Only the 769 to 1024 pixel query matches, so the component reports large as true and
            // the other three bands as false.
            JSInterop.Setup<bool>("TelerikBlazorStub.watchMedia", i => (string)i.Arguments[1] == "(min-width: 769px) and (max-width: 1024px)").SetResult(true);
            var reports = new List<string>();
            var bands = Render<MediaQueryComponent>(p => p
                .Add(x => x.OnSmallMediaQueryChange, m => reports.Add("small " + m))
                .Add(x => x.OnMediumMediaQueryChange, m => reports.Add("medium " + m))
                .Add(x => x.OnLargeMediaQueryChange, m => reports.Add("large " + m))
                .Add(x => x.OnVeryLargeMediaQueryChange, m => reports.Add("very large " + m)));
            // The reports are sorted before comparing, so the assertion does not depend on the
            // order in which the four bands report.
            bands.WaitForAssertion(() => Assert.Equal(new[] { "large True", "medium False", "small False", "very large False" }, reports.Order()));
        }

        /// <summary>
        /// Simulates one dictated phrase: an interim transcript update, then committing the phrase
        /// as final, which returns the whole text so far.
        /// </summary>
        private static string Say(TranscriptService service, string phrase)
        {
            service.UpdateTranscript(phrase);
            return service.AppendFinal(phrase);
        }

        [Fact]
        public void DictatedPhrasesBecomeTextWithTheirMarks()
        {
            var service = new TranscriptService(JSInterop.JSRuntime);
            // Creating the service is expected to call both init functions in the browser.
            JSInterop.VerifyInvoke("initRecognition");
            JSInterop.VerifyInvoke("initRecording");
            service.Start("");
            // Mark words become marks separated by spaces, and the next phrase is appended right
            // after the question mark with no space and gains a period.
            Assert.Equal("سلام ، خوبی ؟", Say(service, "سلام ویرگول خوبی علامت سوال"));
            Assert.Equal("سلام ، خوبی ؟من خوبم.", Say(service, "من خوبم"));
        }

        [Fact]
        public void EachSpokenMarkWordBecomesItsMark()
        {
            var service = new TranscriptService(JSInterop.JSRuntime);
            var nl = Environment.NewLine;
            // Each spoken word or word pair maps to the mark in the same position of the expected
            // string, several synonyms share a mark, and single spaces separate the results.
            Assert.Equal($"{nl} {nl} {nl} ، ، ! ؟ - / : :",
                service.UpdateTranscript("خط بعدی خط بعد خط جدید ویرگول کاما علامت تعجب علامت سوال خط فاصله اسلش دو نقطه 2 نقطه"));
        }

        /// <summary>
        /// The cases cover a plain phrase gaining a period, deleting the last character, deleting
        /// on empty text, a line break, text before a line-break word ending with a space and a
        /// period, and a mark appended with no space.
        /// </summary>
        [Theory]
        [InlineData("متن", "ادامه", "متنادامه.")]
        [InlineData("متن", "بک اسپیس", "مت")]
        [InlineData("", "بک اسپیس", "")]
        [InlineData("متن", "خط بعد", "متن\n")]
        [InlineData("متن", "سطر خط بعدی", "متنسطر .\n")]
        [InlineData("متن", "اسلش", "متن/")]
        public void AppendFinalJoinsEachKindOfPhraseByItsRule(string start, string phrase, string expected)
        {
            var service = new TranscriptService(JSInterop.JSRuntime);
            service.Start(start);
            // The data uses \n so it stays the same on every platform; it is converted to the
            // environment's newline here.
            Assert.Equal(expected.Replace("\n", Environment.NewLine), Say(service, phrase));
        }

        [Fact]
        public async Task DownloadHandsTheBase64TextAndFileNameToTheBrowser()
        {
            await new DownloadService(JSInterop.JSRuntime).SaveBase64AsFile("AQI=", "rows.bin");
            // The base64 text and the file name reach saveBase64AsFile unchanged and in that
            // order.
            Assert.Equal(new object[] { "AQI=", "rows.bin" }, JSInterop.VerifyInvoke("saveBase64AsFile").Arguments);
        }

        [Fact]
        public async Task PromptReturnsWhatTheUserTypedThroughTheLibrarysModule()
        {
            // The prompt runs through a JS module imported from the library's static content path;
            // the setup answers showPrompt for this message with the typed text.
            JSInterop.SetupModule("./_content/Framework.Presentation.PWAComponents/exampleJsInterop.js")
                .Setup<string>("showPrompt", "Search for").SetResult("Ali");
            // await using disposes the wrapper asynchronously at the end of the test.
            await using var prompt = new ExampleJsInterop(JSInterop.JSRuntime);
            Assert.Equal("Ali", await prompt.Prompt("Search for"));
        }
    }
}
