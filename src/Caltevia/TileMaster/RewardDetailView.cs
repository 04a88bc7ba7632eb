/*
 * Fills a reward row with an icon sprite name and a value text.
 */
using UnityEngine;

namespace Caltevia.TileMaster
{
    public class RewardDetailView : MonoBehaviour
    {

        [SerializeField] private UISprite rewardIcon;
        [SerializeField] private UILabel lbRewardValue;
        
        public void SetReward(string iconSpriteName,string rewardValue){
            // Each unassigned reference is skipped on its own, so the other one is still set.
            if(rewardIcon != null){
                rewardIcon.spriteName = iconSpriteName;
            }
            if(lbRewardValue != null){
                lbRewardValue.text = rewardValue;
            }
        }
    }
}
