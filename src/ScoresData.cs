/*
 * Keeps a player's score as three separate parts: base, rival-obstruction and additional reward.
 * The Add methods grow these parts and GetTotalScores sums them. The class converts to and from
 * the BattleScoresData message, so the breakdown is kept whole when it is passed on, and Reset
 * zeroes all three parts so one instance can be reused.
 */
using UnityEngine;
using pb;

public class ScoresData
{
	private int BaseScores_;
	private int ObstructsRivalScores_;
	private int AdditionalRewardScores_; // 额外的奖励分数
			
	public ScoresData()
	{
	}

	public ScoresData(BattleScoresData data)
	{
		BaseScores_ = data.BaseScores;
		ObstructsRivalScores_ = data.ObstructRivalScores;
		AdditionalRewardScores_ = data.AdditionalRewardScores;
	}

	public BattleScoresData ToBattleScoresData()
	{
		BattleScoresData scoreData = new BattleScoresData();
		scoreData.BaseScores = BaseScores_;
		scoreData.ObstructRivalScores = ObstructsRivalScores_;
		scoreData.AdditionalRewardScores = AdditionalRewardScores_;
		return scoreData;
	}
	
	public void Reset()
	{
		BaseScores_ = 0;
		ObstructsRivalScores_ = 0;
		AdditionalRewardScores_ = 0;
	}

	/// <summary>
	/// Adds with no range check, so a negative amount lowers the part.
	/// </summary>
	public void AddBaseScores(int scores)
	{
		BaseScores_ += scores;
	}

	public void AddObstructsRivalScores(int scores)
	{
		ObstructsRivalScores_ += scores;
	}

	public void AddAdditionalRewardScores(int scores)
	{
		AdditionalRewardScores_ += scores;
	}

	public int GetBaseScores()
	{
		return BaseScores_;
	}

	public int GetObstructsRivalScores()
	{
		return ObstructsRivalScores_;
	}

	public int GetAdditionalRewardScores()
	{
		return AdditionalRewardScores_;
	}

	public int GetTotalScores()
	{
		// Plain int sum with no clamping. For example, base 30, obstruction 5 and reward 10 give a
		// total of 45.
		return BaseScores_ + ObstructsRivalScores_ + AdditionalRewardScores_;
	}

}
