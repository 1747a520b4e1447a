public class read_date
{
    // A dev release shows ads on the menu's buttons; off.
    public static bool dev_release = false;
}
