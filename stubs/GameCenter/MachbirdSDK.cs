// Stand-in for the MachbirdSDK of GameCenter: only the player's consent to personalized ads, kept
// in PlayerPrefs (on until the player turns it off).
using UnityEngine;

namespace GameCenter.Util
{
    public static class MachbirdSDK
    {
        private const string ConsentKey = "MachbirdSDK_PersonalizedAd";

        public static bool IsPersonalizedAdAgree()
        {
            return PlayerPrefs.GetInt(ConsentKey, 1) == 1;
        }

        public static void SetPersonalizedAdAgree(bool agree)
        {
            PlayerPrefs.SetInt(ConsentKey, agree ? 1 : 0);
            PlayerPrefs.Save();
            Debug.Log("[consent] personalized ads " + (agree ? "on" : "off"));
        }
    }
}
