using System;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Shares the game's link on Facebook and reports through OnFbShare whether it went through.
/// </summary>
public class FacebookService : MonoBehaviour
{
    public static FacebookService Instance;
    public string url = "http://www.roadacademy.example";

    public event Action<bool> OnFbShare;

    void Awake()
    {
        Instance = this;
    }

    // The SDK is set up on the first share.
    public void Share()
    {
        if (FB.IsInitialized)
            ShareLink();
        else
            FB.Init(ShareLink);
    }

    void ShareLink()
    {
        FB.ShareLink(new Uri(url), OnShareResult);
    }

    void OnShareResult(IShareResult result)
    {
        bool shared = string.IsNullOrEmpty(result.Error) && !result.Cancelled;
        if (OnFbShare != null) OnFbShare(shared);
    }
}
