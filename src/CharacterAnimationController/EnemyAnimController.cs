/*
 * Wraps the enemy's Animator, which initialize must receive before any other call. Each doX method
 * sets the animator speed and drives animation state through bool parameters, mostly raising one
 * and clearing the rest. doIdle and doHit pass a variant number in RandomNum, and setRandomNumber
 * writes the separate AnimType integer. getHit and getIdle read back the isHit and isIdle bools
 * that Attack uses to hold off attacks. checkIfHit tests the playing state on layer 0 by name.
 */
using UnityEngine;

namespace CharacterAnimationController {
	/// <summary>
	/// This class controls the animation for ENEMY.
	/// </summary>
	public class EnemyAnimController : ICharacterAnimationController {
		
		private Animator animController;
		
		public EnemyAnimController() {}
		
		#region ICharacterAnimationController implementation
		public void initialize (Animator animController, float animationSpeed)
		{
			this.animController = animController;
			animController.speed = animationSpeed;
		}
		#endregion
		
		/// <summary>
		/// Checks if the current animation is in hit.
		/// </summary>
		/// <returns><c>true</c>, if enemy/player hit, <c>false</c> otherwise.</returns>
		public bool checkIfHit() {
			// True while layer 0 is playing SimpleHit, Roar or TakeOneStepback; it reads the
			// playing state, not the isHit bool.
			if(animController.GetCurrentAnimatorStateInfo(0).IsName("SimpleHit") || animController.GetCurrentAnimatorStateInfo(0).IsName("Roar") || animController.GetCurrentAnimatorStateInfo(0).IsName("TakeOneStepback") ) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Sets the random number.
		/// </summary>
		/// <param name="randomNumber">Random number.</param>
		public void setRandomNumber(int randomNumber) {
			// Writes AnimType, a different parameter from the RandomNum integer used by doIdle,
			// doHit and doAttack.
			animController.SetInteger("AnimType", randomNumber);
		}

		public void doWalk(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isWalk", true);
			animController.SetBool("isIdle", false);
			animController.SetBool("isHit", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isDead",false);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}
		
		/// <summary>
		/// rand chooses the idle variant through RandomNum; Attack passes 3 here through the
		/// controller's randomNumber.
		/// </summary>
		public void doIdle(float animationSpeed, int rand) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", true);
			animController.SetBool("isWalk", false);
			animController.SetBool("isHit", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isDead",false);
			animController.SetInteger("RandomNum", rand);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}
		
		/// <summary>
		/// Same pattern as doIdle, with isHit raised and rand choosing the hit variant.
		/// </summary>
		public void doHit(float animationSpeed, int rand) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isHit", true);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isDead",false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetInteger("RandomNum", rand);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isFallFromCeiling", false);
			animController.SetBool("isLegShot", false);
		}
		
		/// <summary>
		/// Reads the bool as last set by these methods, not the state currently playing.
		/// </summary>
		public bool getHit()
		{
			return 	animController.GetBool("isHit");
		}
		
		public bool getIdle()
		{
			return 	animController.GetBool("isIdle");
		}
		
		/// <summary>
		/// Resets RandomNum to 1 before raising isAttack.
		/// </summary>
		public void doAttack(float animationSpeed) {
			animController.SetInteger("RandomNum", 1);
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack", true);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}
		
		public void doRun(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",true);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}
		
		public void doDead(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",true);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}
		
		/// <summary>
		/// Sets the same flags as doDead, with isDead as the only raised bool.
		/// </summary>
		public void doGrowl(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",true);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}
		
		/// <summary>
		/// Leaves onGround untouched, so it keeps its previous value.
		/// </summary>
		public void doFallDown(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
            animController.SetBool("isFallFromCeiling", true);
            animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("isLegShot", false);
		}
		/// <summary>
		/// Raises onGround and clears the other bools.
		/// </summary>
		public void doFallOnGround(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
            animController.SetBool("isFallFromCeiling", false);
            animController.SetBool("isFromGround", false);
			animController.SetBool("onGround", true);
			animController.SetBool("isLegShot", false);
			animController.SetBool("isCrawl",false);
		}
		
		/// <summary>
		/// Clears all the listed bools without raising any of them.
		/// </summary>
		public void doFallFromWindow(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
			animController.SetBool("isFallFromCeiling", false);
			animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}

		public void doLegShot(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
			animController.SetBool("isFallFromCeiling", false);
			animController.SetBool("isFromGround", false);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", true);
		}

		public void doFromGround(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isIdle", false);
			animController.SetBool("isWalk", false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isHit",false);
			animController.SetBool("isDead",false);
			animController.SetBool("isFallFromCeiling", false);
			animController.SetBool("isFromGround", true);
			animController.SetBool("isCrawl",false);
			animController.SetBool("onGround",false);
			animController.SetBool("isLegShot", false);
		}

		/// <summary>
		/// Leaves onGround untouched, like doFallDown.
		/// </summary>
		public void doCrawl(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isCrawl", true);
			animController.SetBool("isWalk", false);
			animController.SetBool("isIdle", false);
			animController.SetBool("isHit",false);
			animController.SetBool("isAttack",false);
			animController.SetBool("isRun",false);
			animController.SetBool("isDead",false);
			animController.SetBool("isLegShot", false);
			animController.SetBool("isFromGround", false);
			animController.SetBool("isFallFromCeiling", false);
		}

		/// <summary>
		/// Clears only isHit and leaves the other bools as they are.
		/// </summary>
		public void setHitFalse(float animationSpeed) {
			animController.speed = animationSpeed;
			animController.SetBool("isHit", false);
		}

		/// <summary>
		/// Raw access to any bool parameter; Attack uses it to clear isAttack during its cooldown.
		/// </summary>
		public void setAnimation(string name, bool value) {
			animController.SetBool(name, value);
		}
	}
}
