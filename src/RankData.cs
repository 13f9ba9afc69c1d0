/*
 * One rank row holding its experience threshold and its cash, gold and bullet amounts, all set by
 * the constructor.
 */
using UnityEngine;
using System;

[Serializable]
public class RankData {
	public int ExperiencePoints;
	public int Cash;
	public int Gold;
	public int bullets;

	public RankData (int experiencePoints_, int cash_, int gold_, int bullets_) {
		this.ExperiencePoints = experiencePoints_;
		this.Cash = cash_;
		this.Gold = gold_;
		this.bullets = bullets_;
	}
}
