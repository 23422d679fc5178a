/*
 * Parameter field kinds: SOLID 0, RANGE 1 and CURRENT 2.
 */
namespace Renrebex.Logic.StateMachineInternal {
    public enum ParameterFieldType {
        SOLID = 0,
        RANGE = 1,
        CURRENT = 2
    }
}
