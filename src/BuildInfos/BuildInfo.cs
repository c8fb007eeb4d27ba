/*
 * Exposes a single public string constant, BUILD_TIMESTAMP, at compile time.
 */
namespace BuildInfos
{
    public class BuildInfo
    {
        public const string BUILD_TIMESTAMP = "__BUILD_TIMESTAMP__";
    }
}
