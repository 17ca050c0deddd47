// Stand-in for Google Mobile Ads: the types the game's GoogleMobileAds folder names but does not
// hold, and a plain banner that only remembers whether it is shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        static readonly List<BannerView> views = new List<BannerView>();
        bool loaded;

        /// <summary>
        /// position is the game's AdPosition.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            views.Add(this);
        }

        public bool shown { get; private set; }

        /// <summary>
        /// Whether any banner is on screen now.
        /// </summary>
        public static bool AnyShown
        {
            get { return views.Exists(v => v.shown); }
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void Show()
        {
            shown = loaded;
        }

        public void Hide()
        {
            shown = false;
        }

        public void Destroy()
        {
            shown = false;
            views.Remove(this);
        }
    }
}
