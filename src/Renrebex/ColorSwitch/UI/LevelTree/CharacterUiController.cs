using UnityEngine;

namespace Renrebex.ColorSwitch.UI.LevelTree
{
    /// <summary>
    /// A world's character: one piece of the outfit shows for each level finished in the world.
    /// </summary>
    public class CharacterUiController : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] Pieces = new GameObject[0];

        public void ShowPieces(int count)
        {
            for (int i = 0; i < Pieces.Length; i++)
            {
                Pieces[i].SetActive(i < count);
            }
        }
    }
}
