using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Bottom banner kept across scenes; not shown once ad removal is bought ("ADS" is 6).
/// </summary>
public class ADS : MonoBehaviour
{
    public static ADS instance;
    // Whole seconds since startup of the last rewarded ad, set by UnityAD.
    public int timePass;
    private BannerView bannerView;

    void Start()
    {
        if (instance != null || PlayerPrefs.GetInt("ADS") == 6)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        bannerView = new BannerView("YOUR_ADMOB_BANNER_ID", AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
}
