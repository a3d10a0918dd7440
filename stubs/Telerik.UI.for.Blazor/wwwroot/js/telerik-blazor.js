// Stand-in for Telerik UI for Blazor's script: what the stand-in's components ask the browser.
window.TelerikBlazorStub = {
    // Reports whether the query matches now and, through Changed, each change after.
    watchMedia: function (component, media) {
        const query = window.matchMedia(media);
        const listener = e => component.invokeMethodAsync("Changed", e.matches)
            .catch(() => query.removeEventListener("change", listener));
        query.addEventListener("change", listener);
        return query.matches;
    }
};
