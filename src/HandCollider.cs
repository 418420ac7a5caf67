/*
 * Turns trigger contacts on a fighter's hand or leg colliders into hits. In single-player, a
 * player limb touching an Enemy-tagged collider plays sounds, spawns hit and score effects, and
 * adds to GameManager's hits and score. It then passes the player's selected kick and damage to
 * the enemy. An enemy limb touching Block or Player is locked out for 0.8 s through gotHit and
 * After, and only a Player contact spawns a particle and calls GiveHit. In multiplayer, any
 * contact outside the limb's own root tells CharacterControl whether the other object's name
 * contains Player.
 */
using UnityEngine;

public class HandCollider : MonoBehaviour {

	public bool enemy;
	public bool leg;
	CharacterControl _character;
	public EnemyCharacter _enemyChar;
	bool gotHit;
	/// <summary>
	/// Shared by all limbs: the next player hit that finds it true spawns _specialHitEffect instead
	/// of the normal particle, then clears it.
	/// </summary>
	public static bool specialHit;
	void Start() {
		if (!enemy) {
			// Player limbs look up CharacterControl and enemy limbs look up EnemyCharacter. Each
			// path uses only the reference it set, except multiplayer, which uses _character.
			_character = transform.GetComponentInParent<CharacterControl> ();
		} else {
			_enemyChar = transform.GetComponentInParent<EnemyCharacter>();
		}
	}

	void OnTriggerEnter(Collider _obj) {
		if (!StaticVariables.multiPlayerGame) {
			if (!enemy) {
				if (_obj.tag != gameObject.transform.root.tag && _obj.tag == "Enemy") {
					Vector3 _scorePopupPos = transform.position;
					if (!leg) {
						_scorePopupPos.z = CharacterControl._instance.transform.position.z - 0.5f;
						AudioManager._instance._camAudio.PlayOneShot (AudioManager._instance.Hit1);
						AudioManager._instance._camAudio.PlayOneShot (AudioManager._instance.enemyReaction1);
					} else {
						// Leg popups shift one unit along x according to the sign of the player's
						// rotation quaternion y component.
						if (CharacterControl._instance.transform.rotation.y < 0) {
							_scorePopupPos.x = CharacterControl._instance.transform.position.x - 1;
						}
						else{
							_scorePopupPos.x = CharacterControl._instance.transform.position.x + 1;
						}
						_scorePopupPos.z = CharacterControl._instance.transform.position.z - 0.5f;
						AudioManager._instance._camAudio.PlayOneShot (AudioManager._instance.kick1);
						AudioManager._instance._camAudio.PlayOneShot (AudioManager._instance.enemyReaction2);
					}
					if (!specialHit) {
						Instantiate (GameManager._instance._hitParticle1, _scorePopupPos, Quaternion.identity);
					} else {
						Instantiate (GameManager._instance._specialHitEffect, _scorePopupPos, Quaternion.identity);
						specialHit = false;
					}
					Instantiate (GameManager._instance.scorePopUpeffect, _scorePopupPos, Quaternion.identity);
					GameManager._instance.currentHits++;
					GameManager._instance.IncreaseScore (leg);
					_obj.GetComponent<EnemyCharacter> ().GotHit (_character.selectedKick, _character.damage);
				}
			} else {
				// Block contacts start the same lockout, so a blocked limb cannot register a
				// Player contact until After runs 0.8 s later.
				if (!gotHit) {
					if (_obj.tag != gameObject.transform.root.tag) {
						if (_obj.tag == "Block") {
							gotHit = true;
							Invoke ("After", 0.8f);
						}
						if (_obj.tag == "Player") {
							AudioManager._instance._camAudio.PlayOneShot (AudioManager._instance.gotHit);
							gotHit = true;
							Invoke ("After", 0.8f);
							Instantiate (GameManager._instance._hitParticle, transform.position, Quaternion.identity);

							_enemyChar.GiveHit ();
						}
					}
				}


			}
		} else {
			// In multiplayer this relies on _character, which is only set on non-enemy limbs.
			if ((_obj.transform != transform.root.transform)) {
				if (_obj.name.Contains ("Player")) {
					_character.GotHitMultiPlayer (true);
				} else {
					_character.GotHitMultiPlayer (false);
				}
			}
		}
	}

	void After() {
		gotHit = false;
	}
}
