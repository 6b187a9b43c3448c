// Stand-in for a web view plug-in: nothing is shown; it keeps and prints the URL, margins,
// visibility and scripts it is given, and hands a page's message to the Init callback.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    Action<string> callback;

    public string url { get; private set; }
    public int[] margins { get; private set; }
    public bool visible { get; private set; }
    public string scripts { get; private set; } = "";

    public void Init(Action<string> cb)
    {
        callback = cb;
        Console.WriteLine("[webview] init");
    }

    public void LoadURL(string url)
    {
        this.url = url;
        Console.WriteLine("[webview] load " + url);
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        margins = new int[] { left, top, right, bottom };
        Console.WriteLine("[webview] margins " + left + " " + top + " " + right + " " + bottom);
    }

    public void EvaluateJS(string js)
    {
        scripts += js + "\n";
        Console.WriteLine("[webview] script of " + js.Length + " characters");
    }

    public void SetVisibility(bool v)
    {
        visible = v;
        Console.WriteLine("[webview] " + (v ? "shown" : "hidden"));
    }

    // For the host: a message that the page sends.
    public void CallFromJS(string message)
    {
        if (callback != null)
        {
            callback(message);
        }
    }
}
