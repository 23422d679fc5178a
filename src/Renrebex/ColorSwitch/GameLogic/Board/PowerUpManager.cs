/*
 * Tracks the power-up the player has selected and a power bar that fills toward spawning an
 * AutoRainbowPiece, and reports changes through its Action fields. Init must run first with the
 * level data: it resets the selection and the bar, takes the bar size from the level, and
 * subscribes OnPowerUpClickedCallback so that a click selects that power-up.
 * OnPowerBarProgressUpdateCallback adds progress, OnPowerBarProgressUiUpdateCallback reports it
 * for display, and OnRainbowSpawn resets it.
 */
using System;
using Renrebex.Audio;
using Renrebex.Logic;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
	public class PowerUpManager
	{
		public bool OnBackPressShowExitDialogOverPowerupPopup = false;
		private PowerUpType ActivatedPowerUp;

		public Action<PowerUpType> OnPowerUpClickedEventHandler;
		public Action<PowerUpType, int> OnPowerUpUpdateEventHandler;

		private PowerUpType PowerBarPowerUp;
		public Action<PowerUpType, int, int> OnPowerBarUpdateEventHandler;
		public Action<PowerUpType> OnPowerUpActivatedEventHandler;

		public PowerUpManager()
		{
		}

		public string Tag
		{
			get { return GetType().Name; }
		}

		public int PowerBarMaxSize
		{
			get;
			private set;
		}

		public int PowerBarProgress
		{
			get;
			private set;
		}

		public int LastPointsAdded
		{
			get;
			private set;
		}

		public bool PowerBarSpawnReady
		{
			get;
			private set;
		}

		public PositionIndex OverriddenRainbowPowerPosition
		{
			get;
			set;
		}

		/// <summary>
		/// Reads the selection on the PowerUpManager held by GameManager.Instance, not on this
		/// object.
		/// </summary>
		public bool IsPowerUpInfoOpened
		{
			get { return GameManager.Instance.PowerUpManager.GetActivatedPowerUp() != PowerUpType.None; }
		}

		public void Init( CSLevelData levelData )
		{
			SetActivatedPowerUp( PowerUpType.None );
			PowerBarProgress = 0;
			LastPointsAdded = 0;
			PowerBarSpawnReady = false;
            PowerBarMaxSize = levelData.PowerBarPoints;
			PowerBarPowerUp = PowerUpType.AutoRainbowPiece;

			OnPowerUpClickedEventHandler += new Action<PowerUpType>( OnPowerUpClickedCallback );

			if ( OnPowerBarUpdateEventHandler != null )
			{
				OnPowerBarUpdateEventHandler( PowerBarPowerUp, 0, PowerBarMaxSize );
			}
		}

		public void OnDestroy()
		{
			// Removing a new delegate for the same method and target unsubscribes the one added in
			// Init.
			OnPowerUpClickedEventHandler -= new Action<PowerUpType>( OnPowerUpClickedCallback );
		}

		public void SetActivatedPowerUp( PowerUpType powerUpType )
		{
			ActivatedPowerUp = powerUpType;

			if ( OnPowerUpActivatedEventHandler != null )
			{
				OnPowerUpActivatedEventHandler( ActivatedPowerUp );
			}
		}

		public PowerUpType GetActivatedPowerUp()
		{
			return ActivatedPowerUp;
		}

		public void OnPowerUpClickedCallback( PowerUpType powerUpType )
		{
			SetActivatedPowerUp( powerUpType );
		}

		/// <summary>
		/// Decreases the activated power up counter. This is usable in a case that we want to decrease the power up counter, but will not use it for some reason. For example; player has a bomb powerup but there are no blocks on board. 
		/// </summary>
		public bool DecreaseActivatedPowerUpCounter()
		{
			PowerUpType activatedPowerUp = GetActivatedPowerUp();
			if ( activatedPowerUp == PowerUpType.None )
			{
				return false;
			}

			// Reports a change of -1 for the active power-up, then clears the selection.
			OnPowerUpUpdateEventHandler( activatedPowerUp, -1 );
			SetActivatedPowerUp( PowerUpType.None );
			return true;
		}

		public void OnPowerBarProgressUpdateCallback( int points )
		{
			LastPointsAdded = points;
			PowerBarProgress += points;
			// Reaching the maximum the first time clamps progress and marks the bar ready: with a
			// maximum of 100, progress of 90 plus 25 becomes 100. While the bar is ready, later
			// points are added without clamping until OnRainbowSpawn.
			if ( PowerBarProgress >= PowerBarMaxSize )
			{
				if ( !PowerBarSpawnReady )
				{
					PowerBarProgress = PowerBarMaxSize;
					PowerBarSpawnReady = true;
				}
			}
		}

		public void OnPowerBarProgressUiUpdateCallback( int points )
		{
			if ( OnPowerBarUpdateEventHandler != null )
			{
				// The reported value never exceeds the maximum, and it is the full bar once the
				// bar is ready.
				if ( PowerBarSpawnReady )
				{
					points = PowerBarMaxSize;
				}
				else
				{
					points = Math.Min( points, PowerBarMaxSize );
				}

				OnPowerBarUpdateEventHandler( PowerBarPowerUp, points, PowerBarMaxSize );
			}
		}

		public void OnRainbowSpawn()
		{
			// Empties the bar after a rainbow piece spawns and counts one more power bar used.
			PowerBarSpawnReady = false;
			PowerBarProgress = 0;

			if ( GameManager.Instance != null )
			{
				GameManager.Instance.AddPowerBarsUsed( 1 );
			}
			OnPowerBarUpdateEventHandler( PowerBarPowerUp, 0, PowerBarMaxSize );
		}

		public void EnablePowerupClickedCallback( bool enable )
		{
			// Removing first means that enabling twice still leaves a single subscription.
			OnPowerUpClickedEventHandler -= new Action<PowerUpType>( OnPowerUpClickedCallback );

			if ( enable )
			{
				OnPowerUpClickedEventHandler += new Action<PowerUpType>( OnPowerUpClickedCallback );
			}
		}
	}
}
