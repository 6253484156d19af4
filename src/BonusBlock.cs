using UnityEngine;

/// <summary>
/// A bonus revealed by a broken block; breaking it shows its effects and gives its bonus.
/// </summary>
public class BonusBlock : MonoBehaviour {
	public enum BonusType {
		BallSpeedUp,
		BallSpeedDown,
		BallScaleUp,
		BallScaleDown,
		FireBall,
		BonusScore,
		BonusTime,
		Explosion,
		ExplosionPlus,
		MultiBall
	}

	public BonusType bonusType;

	// Grid position (column, row) of the block it came out of.
	int[] blockPos;

	public void SetBlockPos (int[] pos) {
		blockPos = pos;
	}

	public void OnBreak () {
		// Particle 0 for the ball bonuses, 1 for score and time, 2 for the blasts and clones.
		int particle = 0;
		if(bonusType >= BonusType.Explosion)
			particle = 2;
		else if(bonusType >= BonusType.BonusScore)
			particle = 1;

		BlockBreakEffectsHandler.SetBonushalo((int)bonusType);
		BlockBreakEffectsHandler.SetBonusParticle(particle, transform.position);
		BlockBreakEffectsHandler.SetBonusText((int)bonusType, transform.position);

		BonusStateManager.GiveBonus(bonusType, gameObject, blockPos);
		Destroy(gameObject);
	}
}
