using System.Reflection;
using Renrebex.Devel.O7Debug;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The debug menu: for each object of debug actions, a group under its class's name with a button
    /// for each [DebugMethod], named by its label, that runs it.
    /// </summary>
    public class DevelDialogStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private Transform ActionList;

        public void SetActions(object[] targets)
        {
            foreach (Transform group in ActionList)
            {
                Destroy(group.gameObject);
            }
            foreach (var target in targets)
            {
                var group = new GameObject(target.GetType().Name);
                group.transform.SetParent(ActionList, false);
                foreach (var method in target.GetType().GetMethods())
                {
                    var debugMethod = method.GetCustomAttribute<DebugMethodAttribute>();
                    if (debugMethod == null)
                    {
                        continue;
                    }
                    var action = new GameObject(debugMethod.Label);
                    action.transform.SetParent(group.transform, false);
                    action.AddComponent<Text>().text = debugMethod.Label;
                    action.AddComponent<Button>().onClick.AddListener(() => method.Invoke(target, null));
                }
            }
        }
    }
}
