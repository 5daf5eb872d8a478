// Stand-in for the UniClipboard plug-in (the phone's clipboard for Unity): these machines have
// no system clipboard, so the text is kept in the process.
public static class UniClipboard
{
    static string clipboard = "";
    public static string GetText() => clipboard;
    public static void SetText(string text) { clipboard = text; }
}
