using GoogleMobileAds.Common;

using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The only native ad type here; CustomTemplate is 0.
    /// </summary>
    public enum NativeAdType
    {
        // A native ad from a custom template
        CustomTemplate
    }
}
