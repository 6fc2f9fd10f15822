// Collects what a barcode scanner types, key by key, and hands it to .NET on Enter. A scanner's
// keys come much closer together than a person's: keys aimed at a field are held back for that
// long, and reach the field only when no other key follows soon, as a person's do.
window.scanner = {
    // The longest time, in milliseconds, between two keys of a scan.
    gap: 50,
    start: function (dotNetReference) {
        let buffer = "";
        let field = null;
        let timer = 0;
        let last = 0;
        // The held keys were a person's: they go into the field they were aimed at.
        const release = function () {
            clearTimeout(timer);
            if (field && field === document.activeElement) {
                document.execCommand("insertText", false, buffer);
            }
            buffer = "";
            field = null;
        };
        window.scanner.stop();
        window.scanner.listener = function (e) {
            const soon = e.timeStamp - last < window.scanner.gap;
            last = e.timeStamp;
            if (e.key === "Enter" && soon && buffer.length > 1) {
                e.preventDefault();
                clearTimeout(timer);
                dotNetReference.invokeMethodAsync("OnScan", buffer);
                buffer = "";
                field = null;
            } else if (e.key.length === 1 && !e.ctrlKey && !e.altKey && !e.metaKey) {
                if (!soon) {
                    release();
                }
                buffer += e.key;
                if (e.target.matches("input, textarea")) {
                    e.preventDefault();
                    field = e.target;
                }
                clearTimeout(timer);
                timer = setTimeout(release, window.scanner.gap);
            } else if (e.key !== "Shift") {
                release();
            }
        };
        document.addEventListener("keydown", window.scanner.listener, true);
    },
    stop: function () {
        if (window.scanner.listener) {
            document.removeEventListener("keydown", window.scanner.listener, true);
            window.scanner.listener = null;
        }
    }
};
