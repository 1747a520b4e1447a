/// <summary>
/// The store addresses the menu opens; placeholders until the game is published.
/// </summary>
public class links
{
    public static string rate_us_link = "https://play.google.com/store/apps/details?id=com.example.sniper";
    public static string more_games_link = "https://play.google.com/store/apps/details?id=com.example.more_games";
    public static string more_games_link1 = "https://play.google.com/store/apps/details?id=com.example.more_games_1";
    public static string privacy_link = "https://play.google.com/store/apps/details?id=com.example.privacy";
    public static string fb_link = "https://play.google.com/store/apps/details?id=com.example.facebook";
}
