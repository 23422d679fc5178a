/*
 * Holds three callbacks and passes a task's outcome to the matching one: cancel, success with a
 * value of T, or failure with its exception. Each On method only invokes its stored delegate, so a
 * null delegate given to the constructor throws only when that outcome is reported.
 */
using System;

namespace Renrebex.Threading.Task {
    /// <summary>
    /// How a task answers: cancelled, done with its result, or failed.
    /// </summary>
    public class TaskFeedback<T> {
        private readonly Action OnCancelAction;
        private readonly Action<T> OnSuccessAction;
        private readonly Action<Exception> OnFailureAction;

        public TaskFeedback(Action onCancel, Action<T> onSuccess, Action<Exception> onFailure) {
            OnCancelAction = onCancel;
            OnSuccessAction = onSuccess;
            OnFailureAction = onFailure;
        }

        public void OnCancel() {
            OnCancelAction();
        }

        public void OnSuccess(T result) {
            OnSuccessAction(result);
        }

        public void OnFailure(Exception e) {
            OnFailureAction(e);
        }
    }
}
