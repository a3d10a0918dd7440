/*
 * Turns speech-recognition text from the browser script into text with Persian punctuation,
 * keeping the interim transcript and the accumulated finalText between calls. The constructor
 * hands this object to the script through a DotNetObjectReference without awaiting either call.
 * Start seeds finalText, and UpdateTranscript maps spoken punctuation words to symbols and stores
 * the result. AppendFinal folds the stored transcript into finalText and returns it.
 */
using Microsoft.JSInterop;
using System;

namespace Framework.Presentation.PWAComponents
{
    public class TranscriptService
    {
        private string transcript;
        private string finalText;
        private readonly IJSRuntime _jsRuntime;

        public TranscriptService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
            _jsRuntime.InvokeVoidAsync("initRecognition", DotNetObjectReference.Create(this));
            _jsRuntime.InvokeVoidAsync("initRecording");
        }

        [JSInvokable]
        public string UpdateTranscript(string text)
        {
            // The longer phrase is replaced before its shorter prefix, so it becomes one newline
            // with no leftover letter.
            text = text.Replace("خط بعدی", Environment.NewLine).Replace("خط بعد", Environment.NewLine).Replace("خط جدید", Environment.NewLine);
            text = text.Replace("ویرگول", "،").Replace("کاما", "،");
            text = text.Replace("علامت تعجب", "!");
            text = text.Replace("علامت سوال", "؟");
            text = text.Replace("خط فاصله", "-");
            text = text.Replace("اسلش", "/");
            text = text.Replace("دو نقطه", ":");
            text = text.Replace("2 نقطه", ":");
            transcript = text;
            return text;
        }

        [JSInvokable]
        public string AppendFinal(string text)
        {
            // Text ending in a newline gets a period before each newline, e.g. text+NewLine
            // becomes text+"."+NewLine.
            if (transcript != Environment.NewLine && transcript.EndsWith(Environment.NewLine))
            {
                finalText += transcript.Replace(Environment.NewLine, "." + Environment.NewLine);
            }
            else if (transcript == "بک اسپیس")
            {
                // A spoken backspace drops the last character of finalText; an empty finalText is
                // left as is.
                if (!string.IsNullOrEmpty(finalText))
                {
                    finalText = finalText.Substring(0, finalText.Length - 1);
                }
            }
            else if (transcript == Environment.NewLine)
            {
                finalText += transcript;
            }
            else if (transcript.EndsWith("،") || transcript.EndsWith(":") || transcript.EndsWith("!") || transcript.EndsWith("؟") || transcript.EndsWith("-") || transcript.EndsWith("/"))
            {
                finalText += transcript;
            }
            else if (transcript != "خط بعد")
            {
                // Anything else gains a period. After Start, an empty transcript appends just ".",
                // so Start("abc") followed by AppendFinal gives "abc.".
                finalText = finalText + transcript + ".";
            }
            return finalText;
        }

        [JSInvokable]
        public void Start(string text)
        {
            transcript = "";
            finalText = text;
        }
    }
}
