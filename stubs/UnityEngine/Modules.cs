// A plain stand-in for Unity UI, Unity Ads and the engine's serialization namespace,
// with only the members that src/ and the start use. It is not Unity, and shows no ads.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAs : System.Attribute
    {
        public FormerlySerializedAs(string oldName)
        {
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// No ad is ready until a test sets this; showing one uses it up.
        /// </summary>
        public static bool ready;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show(ShowOptions options)
        {
            ready = false;
            options.resultCallback(ShowResult.Finished);
        }
    }
}
