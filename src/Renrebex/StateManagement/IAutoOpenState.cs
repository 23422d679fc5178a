/*
 * Two bool checks, CanOpen and AutoClear, which IDialogState extends.
 */
namespace Renrebex.StateManagement {

    public interface IAutoOpenState {
        bool CanOpen();
        bool AutoClear();
    }
}
