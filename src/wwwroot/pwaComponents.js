// The library's page-level functions: file download and dictation. A host page includes this
// script as _content/Framework.Presentation.PWAComponents/pwaComponents.js.

// Has the browser save the bytes of the base64 text under the file name.
function saveBase64AsFile(base64, fileName) {
    const bytes = Uint8Array.from(atob(base64), c => c.charCodeAt(0));
    const link = document.createElement("a");
    link.href = URL.createObjectURL(new Blob([bytes]));
    link.download = fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
    URL.revokeObjectURL(link.href);
}

const dictation = { service: null, recognizer: null, field: null };

// Keeps the TranscriptService and, where the browser has a recogniser, sets one up for Persian
// whose phrases the service turns into the text of the field being dictated.
function initRecognition(service) {
    dictation.service = service;
    const Recognition = window.SpeechRecognition || window.webkitSpeechRecognition;
    if (!Recognition || dictation.recognizer) {
        return;
    }
    const recognizer = new Recognition();
    recognizer.lang = "fa-IR";
    recognizer.continuous = true;
    recognizer.interimResults = false;
    recognizer.onresult = async e => {
        const phrase = e.results[e.resultIndex][0].transcript.trim();
        const field = dictation.field;
        await dictation.service.invokeMethodAsync("UpdateTranscript", phrase);
        field.value = await dictation.service.invokeMethodAsync("AppendFinal", phrase);
        field.dispatchEvent(new Event("change", { bubbles: true }));
    };
    dictation.recognizer = recognizer;
}

// Binds each textarea not bound yet: a double-click starts dictating into it from its text.
function initRecording() {
    document.querySelectorAll("textarea:not([data-dictation])").forEach(field => {
        field.setAttribute("data-dictation", "");
        field.addEventListener("dblclick", async () => {
            if (!dictation.service || !dictation.recognizer) {
                return;
            }
            dictation.field = field;
            await dictation.service.invokeMethodAsync("Start", field.value);
            try {
                dictation.recognizer.start();
            } catch {
                // Already listening: the next phrases go to this field.
            }
        });
        field.addEventListener("blur", () => {
            if (dictation.field === field && dictation.recognizer) {
                dictation.recognizer.stop();
            }
        });
    });
}
