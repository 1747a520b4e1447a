// Stand-in for the ad network and the store's billing, on the ads_obj object: it prints what the
// ad network would show, and a purchase always answers unpaid.
using UnityEngine;

public class ads_manager : MonoBehaviour
{
    public void start_ad()
    {
        Debug.Log("ad: interstitial shown");
    }

    public void call_from_banner()
    {
        Debug.Log("ad: more games page shown");
    }

    public void buy_remove_ads()
    {
        Debug.Log("purchase remove_ads: not paid, nothing changed");
    }
}
