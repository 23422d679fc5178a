using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// How long the board's effects take, in seconds, and how fast blocks fall: they speed up at
    /// FallAcceleration cells per second squared up to FallTopSpeed cells per second.
    /// </summary>
    [Serializable]
    public class BlockTimingConfigs
    {
        public float PlaceDuration = 0.2f;
        public float BurstDuration = 0.3f;
        public float PopDuration = 0.25f;
        public float ShiftDuration = 0.4f;
        public float RocketFlyDuration = 0.6f;
        public float ClearDuration = 0.4f;
        public float UndertileBurstDuration = 0.3f;
        public float UndertilePopAnimTime = 0.3f;
        public float BoxOfRocketsActivationDuration = 0.4f;
        public float BucketFlyInAnimTime = 0.3f;
        public float BucketFlyInFastAnimTime = 0.15f;
        public float BoosterPopAnimTime = 0.5f;
        public float FireLineReachedDuration = 1f;
        public float FireReachedAnimTime = 1f;
        public float InkSpreadAnimTime = 0.5f;
        public float IllegalMoveAnimTime = 0.3f;
        public float FallAcceleration = 60f;
        public float FallTopSpeed = 15f;

        /// <summary>
        /// Cells fallen after the given time.
        /// </summary>
        public float DistanceAtTimeWithTopSpeed(float time)
        {
            var timeToTopSpeed = FallTopSpeed / FallAcceleration;
            if (time <= timeToTopSpeed)
            {
                return 0.5f * FallAcceleration * time * time;
            }
            return 0.5f * FallTopSpeed * timeToTopSpeed + FallTopSpeed * (time - timeToTopSpeed);
        }

        /// <summary>
        /// Time to fall the given number of cells.
        /// </summary>
        public float TimeForDistanceWithTopSpeed(float distance)
        {
            var timeToTopSpeed = FallTopSpeed / FallAcceleration;
            var distanceToTopSpeed = 0.5f * FallTopSpeed * timeToTopSpeed;
            if (distance <= distanceToTopSpeed)
            {
                return Mathf.Sqrt(2f * distance / FallAcceleration);
            }
            return timeToTopSpeed + (distance - distanceToTopSpeed) / FallTopSpeed;
        }

        public float MoveDuration(int rows)
        {
            return TimeForDistanceWithTopSpeed(rows);
        }
    }
}
