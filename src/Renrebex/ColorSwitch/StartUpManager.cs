using Renrebex.Util;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// What the first start asks once: the gender question.
    /// </summary>
    public class StartUpManager {
        private const string GenderGateAskedPref = "StartUpManager.GenderGateAsked";

        public bool IsGenderGateAsked => UserPrefs.GetInt(GenderGateAskedPref) == 1;

        public void SetGenderGateAsked() {
            UserPrefs.SetInt(GenderGateAskedPref, 1);
            UserPrefs.SaveDelayed();
        }
    }
}
