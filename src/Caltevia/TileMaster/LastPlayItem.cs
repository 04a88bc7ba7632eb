/*
 * Holds the song model for one last-played entry and redraws its title when a different model is
 * assigned.
 */
using UnityEngine;

namespace Caltevia.TileMaster
{
    public class LastPlayItem : MonoBehaviour{
        [SerializeField] private UILabel lbSongTitle;
        [SerializeField] private UISprite imgCDCover;
        private SongDataModel model;
        public SongDataModel Model {
            get { return model;}
            set{
                // Reassigning the same model is ignored, so the label is rewritten only on an
                // actual change.
                if (model != value){
                    model = value;
                    RefreshView();
                }
            }
        }

        void RefreshView(){
            lbSongTitle.text = model.name;
        }

    }
}
