// Stand-in for the ad network: shows nothing and records the location of each interstitial asked for.
using System.Collections.Generic;

namespace Ads {

    public static class Interstitial {

        public static readonly List<string> shown = new List<string>();

        public static void Show(string location) {
            shown.Add(location);
        }
    }
}
