// Stand-in for the Umeng analytics SDK: it sends nothing and prints what it is told.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => Console.WriteLine("analytics started, channel " + channelId);
        public static void SetLogEnabled(bool value) => Console.WriteLine("analytics log " + (value ? "on" : "off"));
    }
}
