/*
 * Debug info levels set explicitly from 0 to 4, with None at 0 as the default.
 */
namespace Renrebex.Logic.StateMachineInternal {
    public enum DebugInfoType {
		None = 0,
		Default = 1,
		Detailed = 2,
		Custom = 3,
		CustomNoGUI = 4
	}
}
