/*
 * Contract exposing one read-only int index for each implementing object.
 */
namespace Renrebex.Graphics.Util.UniqueObject {
    public interface IUniqueObject {
        int UniqueObjectIndex { get; }
    }
}
