using System;
using Bradalia.Raven;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The piece just placed, or the power-up just used, lands on the board; then the board resolves.
    /// The bucket shows its next piece when the state is left, once the place sequence says so.
    /// </summary>
    public class AnimatingSceneStateController
        : CommonGameSceneStateController<NoGameSceneStateUiController, SceneStatePersistentData>
    {
        [SerializeField]
        private RavenSequence PlaceSequence;

        private bool ShowBucket;
        private float TimeInState;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            ShowBucket = false;
            TimeInState = 0f;
            PlaceSequence.e_OnEndDelegate = sequence => ShowBucketOnExit();
            PlaceSequence.Play();
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);
            TimeInState += deltaTime;
            if (TimeInState >= Manager<Main>.Instance.Universe.BlockTimingConfigs.PlaceDuration)
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.GamePlay, SceneSM.Enum.GamePlay.Resolving);
            }
        }

        public void ShowBucketOnExit()
        {
            ShowBucket = true;
        }

        protected override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
            if (ShowBucket)
            {
                GameManager.RefreshBucket();
            }
        }
    }
}
