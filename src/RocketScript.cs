/*
 * Steers a 2D rocket toward MapManager.Instance.posRambo. Each frame it eases its z rotation
 * toward the target and sets its Rigidbody2D velocity along its own up axis, with a turn rate that
 * keeps growing.
 */
using UnityEngine;

public class RocketScript : MonoBehaviour
{

	private bool act;
	private bool isFire;
	private float timeFire;
	private int dem;
	public GameObject target;
	public float MissileSpeed;
	private float lastTurn;

	private Rigidbody2D rocketRigidbody;
	private Transform myTransform;

	public float speed = 5f;
	public float timeRate = 0.5f;
	private float turn = 2.5f;
	public float moveSpeed = 3f;

	#region MonoBehaviour API

	void Awake ()
	{
		rocketRigidbody = GetComponent<Rigidbody2D> ();
	}

	void OnBecameInvisible ()
	{
		act = false;
	}

	void OnBecameVisible ()
	{
		myTransform = this.transform;
		target = MapManager.Instance.posRambo;
	}

	void Start ()
	{
		myTransform = this.transform;	
		target = MapManager.Instance.posRambo;
	}

	void Update ()
	{
		if (target != null) {	
			Quaternion lookAt = Quaternion.LookRotation (transform.position - target.transform.position, Vector3.forward);
			// Zeroing x and y leaves only the z and w parts, so the turn stays about the z axis.
			lookAt.x = 0;
			lookAt.y = 0;
			transform.rotation = Quaternion.Slerp (this.transform.rotation, lookAt, Time.deltaTime * turn);
			rocketRigidbody.velocity = transform.up * MissileSpeed;

			// lastTurn grows by dt²·50 each frame and is added to turn, so turn climbs
			// quadratically: at 60 fps about 0.0139 is added per step, and turn passes 40 after
			// roughly 73 frames, about 1.2 s. The check comes before the add, so turn can end
			// slightly above 40.
			if (turn < 40f) {
				lastTurn += Time.deltaTime * Time.deltaTime * 50;
				turn += lastTurn;
			}
		}
	}

	void FixedUpdate ()
	{
	}

	void SetStateEnm ()
	{
		if (Time.time > timeFire) {
			isFire = true;
			timeFire = Time.time + timeRate;
		}
	}

	#endregion
}
