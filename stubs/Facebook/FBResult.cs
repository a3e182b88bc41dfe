// Stand-in for FBResult, FacebookDelegate and HttpMethod of the Facebook SDK for Unity.
// Plain stand-in: only the members that src/ uses.
namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod
    {
        GET,
        POST
    }

    public class FBResult
    {
        public FBResult(string text, string error = null)
        {
            Text = text;
            Error = error;
        }

        public string Text { get; private set; }
        public string Error { get; private set; }
    }
}
