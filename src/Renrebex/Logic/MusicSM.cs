/*
 * Identifiers grouped under MusicSM. Music states and stings each appear as an enum and as int
 * constants with equal values, so (int)StingEnum.Win and Sting.Win are both 4. There is also one
 * layer and five parameter slots.
 */
namespace Renrebex.Logic {
	public static class MusicSM {

        public static class Enum {
            public enum MusicStateEnum {
                None,
                NoMusic,
                Menu,
                Gameplay
            }

            public enum StingEnum {
                None,
				OutOfMoves,
				Lose,
				Beautiful,
				Win,
				Pregame
            }

			public static class MusicState {
				public const int None = 0;
				public const int NoMusic = 1;
				public const int Menu = 2;
				public const int Gameplay = 3;
			}

			public static class Sting {
				public const int None = 0;
				public const int OutOfMoves = 1;
				public const int Lose = 2;
				public const int Beautiful = 3;
				public const int Win = 4;
				public const int Pregame = 5;
			}
        }

		public static class Layers {
			public const int Base = 0;
		}
		
		/// <summary>
		/// Slots 0 to 4. BaseTime and BaseAttributeMask take 0 and 1 here, as they do in SceneSM
		/// and TutorialSM.
		/// </summary>
		public static class Parameters {
			public const int BaseTime = 0;
			public const int BaseAttributeMask = 1;
			public const int MusicState = 2;
			public const int MusicDebugIndex = 3;
            public const int Sting = 4;
		}
	}
}
