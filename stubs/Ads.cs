// Stands in for the Google Mobile Ads plugin and the project's ad caller scripts built on it
// (CustomNativeTemplateAd, AdsCallerManager, RectangleBannerAd_aa). A plain stand-in: no ads are
// shown; banners only record whether they would be, and a reward-ad request is answered as not
// watched, as on a device with no ad to show.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd
    {
    }
}

// A banner caller: records whether its banner would be shown.
public class BannerAdStandIn : MonoBehaviour
{
    public bool BannerShown;

    public void ShowBanner()
    {
        BannerShown = true;
    }

    public void HideBanner()
    {
        BannerShown = false;
    }
}

public class AdsCallerManager : BannerAdStandIn
{
    void Update()
    {
        // GameManagerzz.Yes_Click asks for a reward ad; answer "not watched" (2), never 1.
        if (PlayerPrefs.GetInt("RewardAdCallDB") == 1)
        {
            PlayerPrefs.SetInt("RewardAdCallDB", 0);
            PlayerPrefs.SetInt("RewardWacthed", 2);
        }
    }
}

public class RectangleBannerAd_aa : BannerAdStandIn
{
}
