/*
 * Contract for a character's animation driver. initialize hands it an Animator and a playback
 * speed, and setRandomNumber passes in a number. Most other calls ask for one state, such as walk,
 * hit, attack, crawl or death, and take an animation speed. getHit and getIdle report back on
 * those states, and setAnimation sets a value by name.
 */
using UnityEngine;

namespace CharacterAnimationController {
	public interface ICharacterAnimationController {

		void initialize (Animator animController, float animationSpeed);

		void setRandomNumber(int randomNumber);

		void doWalk(float animationSpeed);

		void doIdle(float animationSpeed, int rand);

		void doHit(float animationSpeed, int rand);

		bool getHit();

		bool getIdle();

		void doAttack(float animationSpeed);

		void doRun(float animationSpeed);

		void doDead(float animationSpeed);

		void doGrowl(float animationSpeed);

		void doFallDown(float animationSpeed);

		void doFallOnGround(float animationSpeed);

		void doLegShot(float animationSpeed);

		void doFromGround(float animationSpeed);

		void doCrawl(float animationSpeed);

		void setHitFalse(float animationSpeed);

		void setAnimation(string name, bool value);
	}
}
