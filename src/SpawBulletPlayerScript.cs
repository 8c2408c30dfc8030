/*
 * Spawns the player's projectiles from the pools on PoolScript.Instance, gated by static weapon
 * flags and ammo counters on GameCt. The three gun methods first classify where posBullet sits
 * relative to rambo's BoxCollider2D and store the result in the shared GameCt.huong. They then
 * place each pooled object at posBullet with a matching z rotation before activating it. SpawBom
 * throws a pooled bomb with a physics impulse, SpawBulletDao places a knife, and Destroygame hides
 * the fire round stored in lastFire. A null from GetPooledObject returns at once, so any later
 * spawns in that call are skipped.
 */
using System;
using UnityEngine;

public class SpawBulletPlayerScript : MonoBehaviour
{
	/// <summary>
	/// Spawn point for every projectile and the probe for the direction test. Its position is
	/// compared with rambo's collider bounds, and some SpawBulletaka branches also move it
	/// vertically.
	/// </summary>
	public GameObject posBullet;
	/// <summary>
	/// Must carry a BoxCollider2D, whose bounds drive the direction test. Its localScale.x also
	/// picks the bomb's throw direction.
	/// </summary>
	public GameObject rambo;
	public GameObject expbom;
	public GameObject bulletfire;
	/// <summary>
	/// Most recent fire round stored by SpawBulletaka, read only by Destroygame.
	/// </summary>
	GameObject lastFire;
	void Start ()
	{
		
	}
	/// <summary>
	/// Gated by GameCt.shortgun; uses bulletPlayer for the round and light for the flash. Direction
	/// codes map to z angles: 1 is 0°, 2 is 180°, 3 is 90° and 4 is -90°. The sound plays before
	/// any pool is asked, so it is heard even when no round comes out. If the light pool returns
	/// null, the round is already active and flies without a flash.
	/// </summary>
	public void SpawBullet ()
	{
		if (GameCt.shortgun == true) {
			var collider = rambo.GetComponent<BoxCollider2D> ().bounds;
			// The tests run in order. Past the collider's right edge gives 1. Above its top and
			// within its x span gives 3. Past its left edge gives 2. Below this object's own y and
			// within the x span gives 4. If none matches, for example when posBullet is inside the
			// box or exactly on collider.max.x, huong keeps the shared value from the previous
			// shot of any weapon. Example: with bounds x from -0.5 to 0.5 and posBullet.x = 0.8,
			// the result is 1 whatever the y.
			if (posBullet.transform.position.x > collider.max.x) {
				GameCt.huong = 1;
			} else if ((posBullet.transform.position.y > collider.max.y)
			           && (posBullet.transform.position.x < collider.max.x) 
			           && posBullet.transform.position.x > collider.min.x) {
				GameCt.huong = 3;
			} else if (posBullet.transform.position.x < collider.min.x) {
				GameCt.huong = 2;
			} else if (posBullet.transform.position.y < transform.position.y
			           && (posBullet.transform.position.x < collider.max.x)
			           && posBullet.transform.position.x > collider.min.x) {
				GameCt.huong = 4;

			}
			SoundEffectHelper.Instance.MakesoundAttackgun ();
			// Only one of the four blocks below runs, since huong holds a single value and none of
			// them changes it.
			if (GameCt.huong == 3) {
				GameObject bullet = PoolScript.Instance.bulletPlayer.GetPooledObject ();
				if (bullet == null) {
					return;
				}
				bullet.transform.position = posBullet.transform.position;
				bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));	
				bullet.transform.localScale = new Vector3 (1f, 1f, 1f);
				// Position, rotation and scale are set before SetActive(true), so anything that
				// runs when the object is enabled already sees its final placement.
				bullet.SetActive (true);
				GameObject light = PoolScript.Instance.light.GetPooledObject ();
				if (light == null) {
					return;
				}
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));	
				light.SetActive (true);
			}
			if (GameCt.huong == 4) {
				GameObject bullet = PoolScript.Instance.bulletPlayer.GetPooledObject ();
				if (bullet == null) {
					return;
				}
				bullet.transform.position = posBullet.transform.position;
				bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));
				bullet.transform.localScale = new Vector3 (1f, 1f, 1f);
				bullet.SetActive (true);
				GameObject light = PoolScript.Instance.light.GetPooledObject ();
				if (light == null) {
					return;
				}
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));	
				light.SetActive (true);
			}
			if (GameCt.huong == 2) {
				GameObject bullet = PoolScript.Instance.bulletPlayer.GetPooledObject ();
				if (bullet == null) {
					return;
				}
				bullet.transform.position = posBullet.transform.position;
				bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));
				bullet.transform.localScale = new Vector3 (1f, 1f, 1f);
				bullet.SetActive (true);
				GameObject light = PoolScript.Instance.light.GetPooledObject ();
				if (light == null) {
					return;
				}
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));	
				light.SetActive (true);
			}
			if (GameCt.huong == 1) {
				GameObject bullet = PoolScript.Instance.bulletPlayer.GetPooledObject ();
				if (bullet == null) {
					return;
				}
				bullet.transform.position = posBullet.transform.position;
				bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
				bullet.transform.localScale = new Vector3 (1f, 1f, 1f);
				bullet.SetActive (true);
				GameObject light = PoolScript.Instance.light.GetPooledObject ();
				if (light == null) {
					return;
				}
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));	
				light.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Gated by GameCt.attackak. In the chosen direction, one call can fire up to three kinds: aka,
	/// tiaaka and fire. Each fires only when its own flag is set and its own counter is above zero,
	/// and each firing takes one from that counter. A null from any pool returns at once, skipping
	/// the kinds after it and the lightAka flash.
	/// </summary>
	public void SpawBulletaka ()
	{
		if (GameCt.attackak == true) {
			var collider = rambo.GetComponent<BoxCollider2D> ().bounds;
			if (posBullet.transform.position.x > collider.max.x) {
				GameCt.huong = 1;
			} else if ((posBullet.transform.position.y > collider.max.y)
			           && (posBullet.transform.position.x < collider.max.x) 
			           && posBullet.transform.position.x > collider.min.x) {
				GameCt.huong = 3;
			} else if (posBullet.transform.position.x < collider.min.x) {
				GameCt.huong = 2;
			} else if (posBullet.transform.position.y < transform.position.y
			           && (posBullet.transform.position.x < collider.max.x)
			           && posBullet.transform.position.x > collider.min.x) {
				GameCt.huong = 4;

			}

			if (GameCt.huong == 3) {
				if (GameCt.aka == true && GameCt.numbulletaka > 0) {
					GameObject bullet = PoolScript.Instance.aka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));	
					// aka rounds are shrunk to 0.7; tiaaka and fire rounds keep whatever scale the
					// pooled object already has.
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
					GameCt.numbulletaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.tiaaka == true && GameCt.numbullettiaaka > 0) {
					GameObject bullet = PoolScript.Instance.tiaaka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));
	
					bullet.SetActive (true);
					GameCt.numbullettiaaka--;
					// tiaaka has no sound of its own and reuses MakesoundAttackaka.
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.fire == true && GameCt.numbulletfire > 0) {
					GameObject bullet = PoolScript.Instance.fire.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					// fire rounds are turned 90° less than the direction angle, modulo 360:
					// direction 3 (90°) gives 0°, 4 (-90°) gives 180°, 2 (180°) gives 90°, and 1
					// (0°) gives -90°.
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					bullet.SetActive (true);
					GameCt.numbulletfire--;
					SoundEffectHelper.Instance.Makesoundattackfire ();
				}
				GameObject light = PoolScript.Instance.lightAka.GetPooledObject ();
				if (light == null) {
					return;
				}			
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));	
				light.SetActive (true);
			}
			if (GameCt.huong == 4) {
				if (GameCt.aka == true && GameCt.numbulletaka > 0) {
					GameObject bullet = PoolScript.Instance.aka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
					GameCt.numbulletaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.tiaaka == true && GameCt.numbullettiaaka > 0) {
					GameObject bullet = PoolScript.Instance.tiaaka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));
	
					bullet.SetActive (true);
					GameCt.numbullettiaaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.fire == true && GameCt.numbulletfire > 0) {
					GameObject bullet = PoolScript.Instance.fire.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));
					bullet.SetActive (true);
					// Stores the round for Destroygame. The branches for huong 4, 2 and 1 store it
					// and the huong 3 branch does not. After a fire round in direction 3, lastFire
					// still holds an earlier round, or null if none was stored.
					lastFire = bullet;
					GameCt.numbulletfire--;
					SoundEffectHelper.Instance.Makesoundattackfire ();
				}
				GameObject light = PoolScript.Instance.lightAka.GetPooledObject ();
				if (light == null) {
					return;
				}			
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));	
				light.SetActive (true);
			}
			if (GameCt.huong == 2) {
				if (GameCt.aka == true && GameCt.numbulletaka > 0) {
					GameObject bullet = PoolScript.Instance.aka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					// Shifts the spawn point up or down by at most 0.05; float Random.Range may
					// return either end. The new y is written to posBullet itself, so the tiaaka
					// and fire rounds below start from the shifted point. UnityEngine.Random is
					// spelled out because System, imported above, also has a Random type.
					posBullet.transform.position = new Vector3 (posBullet.transform.position.x, UnityEngine.Random.Range (posBullet.transform.position.y - 0.05f, posBullet.transform.position.y + 0.05f), posBullet.transform.position.z);
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));	
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
					GameCt.numbulletaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.tiaaka == true && GameCt.numbullettiaaka > 0) {
					GameObject bullet = PoolScript.Instance.tiaaka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));
	
					bullet.SetActive (true);
					GameCt.numbullettiaaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.fire == true && GameCt.numbulletfire > 0) {
					GameObject bullet = PoolScript.Instance.fire.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));
					bullet.SetActive (true);
					GameCt.numbulletfire--;
					lastFire = bullet;
					SoundEffectHelper.Instance.Makesoundattackfire ();
				}
				GameObject light = PoolScript.Instance.lightAka.GetPooledObject ();
				if (light == null) {
					return;
				}			
				// A second shift on top of any from the aka round, so the flash can sit up to 0.1
				// from where posBullet stood when the call began.
				posBullet.transform.position = new Vector3 (posBullet.transform.position.x, UnityEngine.Random.Range (posBullet.transform.position.y - 0.05f, posBullet.transform.position.y + 0.05f), posBullet.transform.position.z);
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));	
				light.SetActive (true);
			}
			if (GameCt.huong == 1) {
				if (GameCt.aka == true && GameCt.numbulletaka > 0) {
					GameObject bullet = PoolScript.Instance.aka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					// Same vertical shift as in the huong 2 branch, with the same carry-over into
					// the rounds and flash that follow.
					posBullet.transform.position = new Vector3 (posBullet.transform.position.x, UnityEngine.Random.Range (posBullet.transform.position.y - 0.05f, posBullet.transform.position.y + 0.05f), posBullet.transform.position.z);
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
					GameCt.numbulletaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.tiaaka == true && GameCt.numbullettiaaka > 0) {
					GameObject bullet = PoolScript.Instance.tiaaka.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
	
					bullet.SetActive (true);
					GameCt.numbullettiaaka--;
					SoundEffectHelper.Instance.MakesoundAttackaka ();
				}
				if (GameCt.fire == true && GameCt.numbulletfire > 0) {
					GameObject bullet = PoolScript.Instance.fire.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));
					bullet.SetActive (true);
					GameCt.numbulletfire--;
					lastFire = bullet;
					SoundEffectHelper.Instance.Makesoundattackfire ();
				}
				GameObject light = PoolScript.Instance.lightAka.GetPooledObject ();
				if (light == null) {
					return;
				}			
				posBullet.transform.position = new Vector3 (posBullet.transform.position.x, UnityEngine.Random.Range (posBullet.transform.position.y - 0.05f, posBullet.transform.position.y + 0.05f), posBullet.transform.position.z);
				light.transform.position = posBullet.transform.position;
				light.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));	
				light.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Gated by GameCt.coi. Places one coi round at the angle for huong, and the final else covers
	/// 1 and any other value, so 0° is the fallback. The sound plays before the pool is asked.
	/// </summary>
	public void SpawBulletcoi ()
	{
		// The sound, spawn and round are all skipped while fire is active.
		if (GameCt.coi == true) {
			var collider = rambo.GetComponent<BoxCollider2D> ().bounds;
			if (posBullet.transform.position.x > collider.max.x) {
				GameCt.huong = 1;
			} else if ((posBullet.transform.position.y > collider.max.y)
			           && (posBullet.transform.position.x < collider.max.x) 
			           && posBullet.transform.position.x > collider.min.x) {
				GameCt.huong = 3;
			} else if (posBullet.transform.position.x < collider.min.x) {
				GameCt.huong = 2;
			} else if (posBullet.transform.position.y < transform.position.y
			           && (posBullet.transform.position.x < collider.max.x)
			           && posBullet.transform.position.x > collider.min.x) {
				GameCt.huong = 4;

			}
			if (!GameCt.fire) {
				SoundEffectHelper.Instance.MakesoundAttackCoi ();
				if (GameCt.huong == 3) {
					GameObject bullet = PoolScript.Instance.coi.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 90));	
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
				} else if (GameCt.huong == 4) {
					GameObject bullet = PoolScript.Instance.coi.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -90));
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
				} else if (GameCt.huong == 2) {
					GameObject bullet = PoolScript.Instance.coi.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 180));	
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
				} else {
					GameObject bullet = PoolScript.Instance.coi.GetPooledObject ();
					if (bullet == null) {
						return;
					}			
					bullet.transform.position = posBullet.transform.position;
					bullet.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					bullet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
					bullet.SetActive (true);
				}
				// Reached only when a round was placed, since a null from the pool returns before
				// this line.
				GameCt.numbulletcoi--;
			}
		}
	}

	/// <summary>
	/// Throws one bomb when GameCt.numbom is above zero and GameCt.stbom is set, then clears stbom,
	/// so the next bomb waits until stbom is set true again elsewhere. The bomb copies this
	/// object's rotation, not a direction code.
	/// </summary>
	public void SpawBom ()
	{
		if ((GameCt.numbom > 0) && (GameCt.stbom == true)) {
			GameObject bom = PoolScript.Instance.bomPlayer.GetPooledObject ();
			if (bom == null) {
				return;
			}			
			bom.transform.position = posBullet.transform.position;
			bom.transform.rotation = transform.rotation;
			bom.SetActive (true);

			GameCt.numbom--;
			GameCt.stbom = false;
			// Both tests can pass. A localScale.x of 1 or more gives only (110, 230), and 0 or
			// less gives only (-110, 230). A value between 0 and 1, such as 0.5, applies both, for
			// a net (0, 460) straight up. The torque of 10 below then sets the bomb spinning.
			if (rambo.transform.localScale.x < 1) {
				bom.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-110,230));
			}
			if (rambo.transform.localScale.x > 0) {
				bom.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (110, 230));
			}
			bom.GetComponent<Rigidbody2D> ().AddTorque (10);
		}
	}

	/// <summary>
	/// Spawns a knife with no flag or ammo check, facing this object's rotation. Unlike the gun
	/// methods, its sound plays only after a round has been placed.
	/// </summary>
	public void SpawBulletDao ()
	{
		GameObject bullet = PoolScript.Instance.knife.GetPooledObject ();
		if (bullet == null) {
			return;
		}
		bullet.transform.position = posBullet.transform.position;
		bullet.transform.rotation = transform.rotation;
		bullet.SetActive (true);
		SoundEffectHelper.Instance.Makesoundattackchao ();
	}

	/// <summary>
	/// Switches off the object stored in lastFire. Nothing clears lastFire afterwards, so calling
	/// again targets the same object.
	/// </summary>
	void Destroygame(){
		// Throws if no fire round has been stored in lastFire yet.
		lastFire.SetActive(false);
	}

}
