/*
 * Plain holder for the values the top panel shows: score, goal scores, remaining moves and a reset
 * flag. The Update* methods overwrite them, and TopPanelController polls them every frame.
 */
using Bradalia.Raven;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI {
    public class TopPanelData {
        //SCORE
        public int Score { get; private set; }
        
        /// <summary>
        /// Stays null until the first UpdateScore, and the controller draws nothing until then. The
        /// array is kept by reference.
        /// </summary>
        public int[] GoalScore { get; private set; }
        
        //MOVES
        public int Moves { get; private set; }
        
        
        //RESET
        public bool Reset { get; set; }
        
        
    
        public void UpdateScore(int score, int[] goalScore)
        {
            Score = score;
            GoalScore = goalScore;
        }
    
        public void UpdateMoves(int moves)
        {
            Moves = moves;
        }
    
        public void UpdateReset(bool reset)
        {
            Reset = reset;
        }
    }
}
