// Stand-in for the share plug-in: the phone's share sheet only prints what it is handed.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine($"share: {title} {url}");
}
