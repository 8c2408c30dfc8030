/*
 * Gathers the scene's object pools behind one static access point, so other scripts can fetch
 * pooled objects through PoolScript.Instance and can switch every pool off with a single call.
 * Each public field holds one NewObjectPoolerScript. None is assigned here, so all must be linked
 * from outside, such as in the Inspector. Awake publishes the instance, and scripts then use it to
 * call GetPooledObject on a chosen pool or to run the DeactivePool sweep.
 */
using UnityEngine;

public class PoolScript : MonoBehaviour
{
	public NewObjectPoolerScript bulletPlayer;
	public NewObjectPoolerScript aka;
	public NewObjectPoolerScript coi;
	public NewObjectPoolerScript fire;
	public NewObjectPoolerScript bulletTurle;
	public NewObjectPoolerScript bomPlayer;
	public NewObjectPoolerScript light;
	public NewObjectPoolerScript lightAka;
	public NewObjectPoolerScript expWallGun;
	public NewObjectPoolerScript expWallAka;
	public NewObjectPoolerScript knife;
	public NewObjectPoolerScript expBulletEnemy;
	public NewObjectPoolerScript expBomEnemy;
	public NewObjectPoolerScript knifeEnemy;
	public NewObjectPoolerScript expBomTreeEnemy;
	public NewObjectPoolerScript bulletEnemy;
	public NewObjectPoolerScript bomEnemy;
	public NewObjectPoolerScript bomLan;
	public NewObjectPoolerScript bulletTank;
	public NewObjectPoolerScript fish;
	public NewObjectPoolerScript bulletTree;
	public NewObjectPoolerScript bomHeliCope;
	public NewObjectPoolerScript bomPlane;
	public NewObjectPoolerScript water;
	public NewObjectPoolerScript bulletBoss;
	public NewObjectPoolerScript bomBoss;
	public NewObjectPoolerScript bomBossGreen;
	public NewObjectPoolerScript coiEnemy;

	public NewObjectPoolerScript bulletCoiEnemy;
	public NewObjectPoolerScript bulletEffect;
	public NewObjectPoolerScript bulletTankRed;
	public NewObjectPoolerScript bulletTankRed2;
	public NewObjectPoolerScript coiTank;
	public NewObjectPoolerScript expbom1;
	public NewObjectPoolerScript expbom2;
	public NewObjectPoolerScript expbom3;
	public NewObjectPoolerScript expbom4;
	public NewObjectPoolerScript expbom5;
	public NewObjectPoolerScript expbom6;
	public NewObjectPoolerScript expbom7;
	public NewObjectPoolerScript expbom8;
	public NewObjectPoolerScript expbom9;
	public NewObjectPoolerScript tiaaka;

	public NewObjectPoolerScript bossgreenidle;
	/// <summary>
	/// Set only in Awake, so Instance returns null until this component's Awake has run. With more
	/// than one PoolScript in a scene, the one whose Awake runs last is kept.
	/// </summary>
	private static PoolScript instance;

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Forwards DeactivePool to each of the 44 pool fields, in declaration order, so every field
	/// must be assigned before this is called. The list is written out by hand, so a pool field
	/// added above also needs its own call added here.
	/// </summary>
	public void DeactivePool ()
	{
		bulletPlayer.DeactivePool ();
		aka.DeactivePool ();
		coi.DeactivePool ();
		fire.DeactivePool ();
		bulletTurle.DeactivePool ();
		bomPlayer.DeactivePool ();
		light.DeactivePool ();
		lightAka.DeactivePool ();
		expWallGun.DeactivePool ();
		expWallAka.DeactivePool ();
		knife.DeactivePool ();
		expBulletEnemy.DeactivePool ();
		expBomEnemy.DeactivePool ();
		knifeEnemy.DeactivePool ();
		expBomTreeEnemy.DeactivePool ();
		bulletEnemy.DeactivePool ();
		bomEnemy.DeactivePool ();
		bomLan.DeactivePool ();
		bulletTank.DeactivePool ();
		fish.DeactivePool ();
		bulletTree.DeactivePool ();
		bomHeliCope.DeactivePool ();
		bomPlane.DeactivePool ();
		water.DeactivePool ();
		bulletBoss.DeactivePool ();
		bomBoss.DeactivePool ();
		coiEnemy.DeactivePool ();

		bomBossGreen.DeactivePool ();
		bulletCoiEnemy.DeactivePool ();
		bulletEffect.DeactivePool ();

		bulletTankRed.DeactivePool ();
		bulletTankRed2.DeactivePool ();
		coiTank.DeactivePool ();

		expbom1.DeactivePool ();
		expbom2.DeactivePool ();
		expbom3.DeactivePool ();
		expbom4.DeactivePool ();
		expbom5.DeactivePool ();
		expbom6.DeactivePool ();
		expbom7.DeactivePool ();
		expbom8.DeactivePool ();
		expbom9.DeactivePool ();
		tiaaka.DeactivePool ();
		bossgreenidle.DeactivePool ();
	}

	/// <summary>
	/// Read-only static accessor. Callers such as SpawBulletPlayerScript dereference it directly,
	/// so they depend on Awake having run before their first spawn.
	/// </summary>
	public static PoolScript Instance {
		get{ return instance; }
	}
}
