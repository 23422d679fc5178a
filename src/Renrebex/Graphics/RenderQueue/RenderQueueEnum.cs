/*
 * Seven queue ids set explicitly from 0 to 6; Unassigned at 0 is the default.
 */
namespace Renrebex.Graphics.RenderQueue {
    public enum RenderQueueEnum {
        Unassigned = 0,
        Underlay = 1,
        Board = 2,
        BoardMesh = 3,
        Ui = 4,
        Undimmed = 5,
        Fly = 6,
    }
}
