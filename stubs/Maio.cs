// Stand-in for the Maio ad SDK: no ad network can be reached here, so no ad can ever be shown.
using System;

public static class Maio
{
    public static event Action OnInitialized;
    public static event Action<string, bool> OnChangedCanShow;
    public static event Action<string> OnStartAd;
    public static event Action<string, int, bool, string> OnFinishedAd;
    public static event Action<string> OnClickedAd;
    public static event Action<string> OnClosedAd;
    public static event Action<string, string> OnFailed;

    public static void Start(string mediaId) => OnInitialized?.Invoke();

    public static bool CanShow() => false;

    public static void Show() { }
}
