// Stand-in for a native dialog plug-in: it keeps its labels and prints the message; with nobody
// to press a button, it answers No.
using System;

public class DialogManager
{
    public static DialogManager Instance { get; } = new DialogManager();

    public string[] labels { get; private set; }

    public void SetLabel(string decide, string cancel, string close)
    {
        labels = new string[] { decide, cancel, close };
    }

    public void ShowSelectDialog(string message, Action<bool> del)
    {
        Console.WriteLine("[dialog] " + message + " [" + string.Join("/", labels ?? new string[0]) + "] -> No");
        del(false);
    }
}
