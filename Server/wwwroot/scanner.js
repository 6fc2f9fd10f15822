// Collects what a barcode scanner types, key by key, and hands it to .NET on Enter.
window.scanner = {
    start: function (dotNetReference) {
        let buffer = "";
        window.scanner.stop();
        window.scanner.listener = function (e) {
            if (e.key === "Enter") {
                if (buffer) {
                    dotNetReference.invokeMethodAsync("OnScan", buffer);
                }
                buffer = "";
            } else if (e.key.length === 1) {
                buffer += e.key;
            }
        };
        document.addEventListener("keydown", window.scanner.listener);
    },
    stop: function () {
        if (window.scanner.listener) {
            document.removeEventListener("keydown", window.scanner.listener);
            window.scanner.listener = null;
        }
    }
};
