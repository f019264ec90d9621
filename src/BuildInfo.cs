/*
 * Build description constants. Because they are const, their values are copied into each assembly
 * compiled against them.
 */
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI
{
    public static class BuildInfo
    {
        [UsedImplicitly]
        public const string Version = "1.13.1662";

        [UsedImplicitly]
        public const string Platfrom = "NET45";

        [UsedImplicitly]
        public const string Revision = "b99f638";

        [UsedImplicitly]
        public const string CurrentBranch = "release";

        [UsedImplicitly]
        public const string Configuration = "";

        [UsedImplicitly]
        public const string BuildAgent = "buildhost.example";
    }
}
