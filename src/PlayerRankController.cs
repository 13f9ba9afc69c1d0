/*
 * Tracks experience and rank for the player and stores both in the saved player data.
 */
using UnityEngine;

public class PlayerRankController : SingeltonBase<PlayerRankController>
{
    public RankData[] rankData;
    public bool isRankUp = false;
    public long ExpPoints = 0;
    public int currentRank=1;
    
	void Start () {
        ExpPoints = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerExperiencePoints();
        currentRank = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank();
    }
	


    public void calculatePlayerExperiencePoints(int accuracy,int headshots)
    {
        // Earned points are accuracy + 75 + 3 per head shot, so accuracy 80 and 4 head shots give
        // 167. This is added to the saved total, while ExpPoints keeps only this round's amount.
        ExpPoints = accuracy + 75 + (headshots * 3);
        SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerExperiencePoints(ExpPoints);

        SingeltonBase<PlayerDataController>.Instance.Save();
    }

    public void RankUpCheck()
    {
        // Ranks stop at 10, and at rank 10 isRankUp is left as it was.
        if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank() < 10)
        {
            // Compares the saved total with the entry at the current rank, so rank 1 needs
            // rankData[1]; one call raises the rank by at most one.
            if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerExperiencePoints() >= rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()].ExperiencePoints)
            {

                SingeltonBase<PlayerDataController>.Instance.playerData.incrementRank();
                currentRank = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank();
                isRankUp = true;
               
            }
            else
            {
                isRankUp = false;
              
            }
        }
    }
}
