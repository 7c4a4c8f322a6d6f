using System;
using GooglePlayGames.Android;
using GooglePlayGames.BasicApi;
using UnityEngine;

// Handles creation of a new instance of the IPlayGamesClient.
namespace GooglePlayGames {
    class PlayGamesClientFactory {
        // Returns the instance of the client that will be used for the current runtime.
        internal static IPlayGamesClient GetPlatformPlayGamesClient() {
            // In the editor a DummyClient is returned; every other runtime, not only Android, gets
            // an AndroidClient.
            if (Application.isEditor) {
                return new GooglePlayGames.BasicApi.DummyClient ();
            } else {
                return new AndroidClient();
            }
        }
    }

    // Indicates the version of the plugin.
    public class PluginVersion {
        public const int VersionInt = 2306;
        public const String VersionString = "0.9.02";
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
