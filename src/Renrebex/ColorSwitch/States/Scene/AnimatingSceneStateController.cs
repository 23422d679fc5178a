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

        private float TimeInState;

        /// <summary>
        /// Set by the place sequence when the bucket is to show its next piece.
        /// </summary>
        public bool ShowBucketOnExit { get; set; }

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            ShowBucketOnExit = false;
            TimeInState = 0f;
            PlaceSequence.e_OnEndDelegate = sequence => ShowBucketOnExit = true;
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

        protected override void OnStateExit(Type nextStateType)
        {
            base.OnStateExit(nextStateType);
            if (ShowBucketOnExit)
            {
                GameManager.RefreshBucket();
            }
        }
    }
}
