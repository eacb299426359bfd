// Stand-in for the string decoder that UpDownPadding and UpDownQuad call for their captions and
// control names. Those strings are hidden on purpose and stay hidden: this decodes nothing and
// returns an empty string for every id. The host sets the captions through TextTitle, TextLeft ...
// and TextOne ... .
namespace GALNONIX.CommonControls.UpDownControls
{
    internal static class StringDecryptor
    {
        public static string DecryptString(int id)
        {
            return string.Empty;
        }
    }
}
