namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Plays Games platform factory that provides clients based on platform.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Gets the platform play games client.
        /// </summary>
        /// <returns>The platform play games client.</returns>
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // The editor always gets a DummyClient, so play mode needs no device services. Every
            // other build gets the Android client, whatever the target platform.
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }

    /// <summary>
    /// Version constants for display and for checking the services version the plugin needs.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The version int.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The version string, used for displaying.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum gms core version code.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
