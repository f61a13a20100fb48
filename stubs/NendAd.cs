// Stand-in for the Nend ad plug-in (NendUnityPlugin.AD): an ad service is not rebuilt. No network;
// Show prints that an interstitial was shown once one was loaded.
using UnityEngine;

namespace NendUnityPlugin.AD
{
    public class NendAdInterstitial
    {
        public static NendAdInterstitial Instance { get; } = new NendAdInterstitial();

        string spotId;

        public void Load(string apiKey, string spotId) { this.spotId = spotId; }

        public void Show()
        {
            Debug.Log(spotId == null ? "ad: no interstitial loaded" : "ad: interstitial shown");
        }
    }
}
