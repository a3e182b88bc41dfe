// Stand-in for GooglePlayGames.BasicApi.PlayGamesClientConfiguration of the Google Play Games plugin
// for Unity. Plain stand-in: only the members that src/ calls.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public readonly bool IsDeprecatedCloudSaveEnabled;

        private PlayGamesClientConfiguration(Builder builder)
        {
            IsDeprecatedCloudSaveEnabled = builder.deprecatedCloudSave;
        }

        public class Builder
        {
            internal bool deprecatedCloudSave;

            public Builder EnableDeprecatedCloudSave()
            {
                deprecatedCloudSave = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(this);
            }
        }
    }
}
