/*
 * String constants for analytics events, split into event ids and group ids, all lowercase with
 * hyphens between words. Each value is const, so it is copied into calling code when that code
 * compiles, and a changed value only reaches callers after they are rebuilt.
 */
namespace Renrebex.ColorSwitch.Analytics.BigQuery {

    public static class BqEventParams {

        /// <summary>
        /// Event ids. "tutorial" and "level" appear both here and in GroupId, so a bare string does
        /// not tell whether it names an event or a group.
        /// </summary>
        public static class EventId {
            public const string Start = "start";
            public const string Finish = "finish";
            public const string Tutorial = "tutorial";
            public const string ScreenEnter = "screen-enter";
            public const string Show = "show";
            public const string Click = "click";
            public const string ButtonShow = "button-show";
            public const string ButtonClick = "button-click";
            public const string Spin = "spin";
            public const string Complete = "complete";
            public const string CallbackFail = "callback-fail";
            public const string Fail = "fail";
            public const string Stars = "stars";
            public const string Lives = "lives";
            public const string Moves = "moves";
            public const string Boosters = "boosters";
            public const string PowerUps = "powerups";
            public const string CurrencyUsed = "currency-used";
            public const string PowerBar = "powerbar";
            public const string OutfitRating = "outfit-rating";
            public const string LifeSend = "life-send";
            public const string LifeAccept = "life-accept";
            public const string LifeRequest = "life-request";
            public const string CheckMessages = "check-messages";
            public const string UserFeatures = "user-features";
            public const string Level = "level";
            /// <summary>
            /// The constant is named MoveTypes, but its value is the singular "move-type".
            /// </summary>
            public const string MoveTypes = "move-type";
            public const string Video = "video";
        }

        /// <summary>
        /// Group ids. Level and Tutorial carry the same strings as the EventId constants of those
        /// names, while LevelInfo is the separate "level-info".
        /// </summary>
        public static class GroupId {
            public const string Tutorial = "tutorial";
            public const string World = "world";
            public const string Level = "level";
            public const string LevelInfo = "level-info";
            public const string Screen = "screen";
            public const string LivesUnlimited = "lives-unlimited";
            public const string LivesSocial = "lives-social";
            public const string Messages = "messages";
            public const string Hrle = "hrle"; // Honor Run Levels Event
            public const string VideoOffers = "video-offers";
            public const string Config = "config";
            public const string Cutscene = "cutscene";
        }
    }
}
