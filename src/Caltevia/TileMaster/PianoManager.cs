using System.Collections.Generic;
using UnityEngine;

namespace Caltevia.TileMaster
{
    /// <summary>
    /// Holds the selected song: its name and, from InfoTile, its start speed and speed step.
    /// </summary>
    public class PianoManager : MonoBehaviour
    {
        public static PianoManager Instance;
        public string Name;
        public List<float> SongList = new List<float>();
        public float SpeedSong;

        private void Awake()
        {
            Instance = this;
        }
    }
}
