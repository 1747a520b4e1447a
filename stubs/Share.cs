// Stand-in for the phone's share sheet: prints the text it would share.
using UnityEngine;

public class Share : MonoBehaviour
{
    public string share_text;

    public void share_game()
    {
        Debug.Log("share: " + share_text);
    }
}
