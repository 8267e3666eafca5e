// Stand-in for the Facebook SDK (Facebook.Unity): no Facebook here, so every share answers with an error.
using System;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result);

    public interface IShareResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        public static void ShareLink(Uri contentURL, FacebookDelegate<IShareResult> callback)
        {
            // The callback runs at once, before ShareLink returns, where the SDK would first show
            // a share dialog.
            if (callback != null) callback(new ShareResult("Facebook is not available: " + contentURL + " not shared"));
        }

        class ShareResult : IShareResult
        {
            public ShareResult(string error) { Error = error; }
            public string Error { get; private set; }
            public bool Cancelled { get { return false; } }
        }
    }
}
