/*
 * Shows the rank-up reward panel. On each enable it fills the cash, gold and bullet labels from
 * the rank table for the player's current rank, then reveals the rank number 0.4 s later.
 * Disabling the panel is what gives the rewards to the player.
 */
using UnityEngine;

public class RankUpMenuManager : MonoBehaviour
{
    public UILabel cash;
    public UILabel gold;
    public UILabel rank;
    public UILabel bullets;
    public GameObject particleSystem;
    public MainMManager manager;

    void OnEnable()
    {
        // Camera shake stays off until camerShake turns it on together with the particles.
        gameObject.GetComponent<CameraShake>().enabled = false;
        // rankData is 0-based while ranks start at 1, so rank 3 reads entry 2.
        cash.text = SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank() - 1].Cash.ToString();
        gold.text = SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank() - 1].Gold.ToString();
        bullets.text = SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank() - 1].bullets.ToString();
        rank.text = " ";
        Invoke("rankValue", 0.4f);
    }

    void OnDisable()
    {
        manager.giveRankUpRewardsToPlayer();
    }

    void rankValue()
    {
        rank.gameObject.SetActive(true);
        rank.text = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank().ToString();
    }
    
    public void camerShake()
    {
        gameObject.GetComponent<CameraShake>().enabled = true;
        particleSystem.SetActive(true);
    }
}
