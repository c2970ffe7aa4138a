// Stand-in for the ad services the game asks for ads (UnityEngine.Advertisements), and for the
// social platform namespace that one script imports. Ads are not rebuilt: a request is printed,
// nothing is shown and nothing is paid.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Host.Print("ad " + placementId);
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Scene3 imports this namespace and calls nothing in it; a namespace needs a type to exist.</summary>
    public interface ISocialPlatform
    {
    }
}
