/*
 * Identifiers grouped under TutorialSM: trigger kinds, two sets of step ids named Main and
 * MainDeluxe, one layer and six parameter slots. Each set exists as an enum and as a static class
 * of int constants with matching values, so (int)MainEnum.Paint and Main.Paint are both 20. Main
 * and MainDeluxe share many names but not numbers.
 */
namespace Renrebex.Logic {

	public static class TutorialSM {

        public static class Enum {
            /// <summary>
            /// Values here are given explicitly from 0 to 10, and TutorialTriggerType below repeats
            /// the same numbers.
            /// </summary>
            public enum TutorialTriggerTypeEnum {
                OnBlockPlaced = 0,
                OnLevelClicked = 1,
                OnRestore = 2,
                OnPowerbarClicked = 3,
                OnBoosterPress = 4,
                OnLevelComplete = 5,
                OnPowerupClicked = 6,
                OnLevelRestart = 7,
                OnPlayPress = 8,
                OnContinuePress = 9,
                OnAngelaBackgroundClicked = 10
            }

            /// <summary>
            /// Implicit values 0 to 24 in declaration order; the Main class spells each one out, so
            /// a new member must go into both at the same place.
            /// </summary>
            public enum MainEnum {
                None,
                Inactive,
                LevelTreeL1,
                Level1Pregame,
                Basics,
                Level1Postgame,
                LevelTreeL2,
                Level2Pregame,
                GoalsStar,
                Gems,
                PowerBar,
                Level7Pregame,
                Boosters,
                Powerup,
                Boxes,
                CollectAll,
                Powerup2,
                GlitterJar,
                Level34Pregame,
				Slime,
				Paint,
				PaintBox,
                /// <summary>
                /// Finished is 22, but Booster3 and Level19Pregame follow it at 23 and 24, so a
                /// test such as value &gt;= Finished also matches those two.
                /// </summary>
                Finished,
                Booster3,
                Level19Pregame
            }

            /// <summary>
            /// Numbered separately, from 0 to 13: Basics is 3 here and 4 in Main, and Paint is 10
            /// here and 20 in Main. A value from one set does not carry over to the other.
            /// </summary>
            public enum MainDeluxeEnum {
                None,
                LevelTreeL1,
                Level1Pregame,
                Basics,
                GoalsStar,
                Level2Pregame,
                Level3PregameBoxesL3,
                BoxesL3,
                Gems,
                Level7Pregame,
                Paint,
                Level13Menu,
                Powerup,
                RainbowL6
            }

            /// <summary>
            /// The same eleven values as TutorialTriggerTypeEnum, as int constants.
            /// </summary>
            public static class TutorialTriggerType {
                public const int OnBlockPlaced = 0;
                public const int OnLevelClicked = 1;
                public const int OnRestore = 2;
                public const int OnPowerbarClicked = 3;
                public const int OnBoosterPress = 4;
                public const int OnLevelComplete = 5;
                public const int OnPowerupClicked = 6;
                public const int OnLevelRestart = 7;
                public const int OnPlayPress = 8;
                public const int OnContinuePress = 9;
                public const int OnAngelaBackgroundClicked = 10;
            }

            /// <summary>
            /// None is 0 and Inactive is 1, so an unset int reads as None, not Inactive.
            /// </summary>
            public static class Main {
				public const int None = 0;
				public const int Inactive = 1;
				public const int LevelTreeL1 = 2;
				public const int Level1Pregame = 3;
				public const int Basics = 4;
				public const int Level1Postgame = 5;
				public const int LevelTreeL2 = 6;
				public const int Level2Pregame = 7;
				public const int GoalsStar = 8;
				public const int Gems = 9;
				public const int PowerBar = 10;
				public const int Level7Pregame = 11;
				public const int Boosters = 12;
				public const int Powerup = 13;
				public const int Boxes = 14;
				public const int CollectAll = 15;
				public const int Powerup2 = 16;
				public const int GlitterJar = 17;
				public const int Level34Pregame = 18;
				public const int Slime = 19;
				public const int Paint = 20;
				public const int PaintBox = 21;
                public const int Finished = 22;
                public const int Booster3 = 23;
                public const int Level19Pregame = 24;
            }

            /// <summary>
            /// Matches MainDeluxeEnum member for member, with RainbowL6 at 13 as the highest.
            /// </summary>
            public static class MainDeluxe {
                public const int None = 0;
                public const int LevelTreeL1 = 1;
                public const int Level1Pregame = 2;
                public const int Basics = 3;
                public const int GoalsStar = 4;
                public const int Level2Pregame = 5;
                public const int Level3PregameBoxesL3 = 6;
                public const int BoxesL3 = 7;
                public const int Gems = 8;
                public const int Level7Pregame = 9;
                public const int Paint = 10;
                public const int Level13Menu = 11;
                public const int Powerup = 12;
                public const int RainbowL6 = 13;
            }
        }

		/// <summary>
		/// A single layer, Base at 0, as in MusicSM.
		/// </summary>
		public static class Layers {
			public const int Base = 0;
		}
		
		/// <summary>
		/// BaseTime and BaseAttributeMask take slots 0 and 1, as in SceneSM and MusicSM; the
		/// remaining four run from 2 to 5.
		/// </summary>
		public static class Parameters {
			public const int BaseTime = 0;
			public const int BaseAttributeMask = 1;
			public const int Main = 2;
            public const int MainReset = 3;
            /// <summary>
            /// Main2 is slot 4; the digit in its name is not its index.
            /// </summary>
            public const int Main2 = 4;
            public const int MainDeluxe = 5;
        }
    }
}
