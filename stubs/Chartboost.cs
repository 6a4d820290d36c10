// A plain stand-in for the Chartboost ad SDK, not the SDK: no ad network, no video and no reward.
// It only prints which rewarded video the game asked for.
using System;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void showRewardedVideo(CBLocation location) => Console.WriteLine($"rewarded video at {location}");
    }
}
