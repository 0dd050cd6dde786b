/*
 * Breaks an object apart when a collider tagged Ball enters its trigger, which also passes
 * OnBallHitBoard to luaComp.CallLuaFunc, or when it is clicked while mouseClickDestroy is set.
 * triggerBreak deletes the child named object plus this object's collider and rigidbody.
 * breakObject then instantiates the fragments prefab in its place and pushes each piece under the
 * copy's fragments child with random force and torque. Two coroutines later disable the fragment
 * colliders and make their rigidbodies kinematic, while the other children, except breakParticles,
 * are hidden and this object is destroyed after a delay. The broken flag stops a second pass from
 * spawning another set of fragments.
 */
using UnityEngine;
using System.Collections;

public class BreakableObject : MonoBehaviour {
	public float waitForRemoveCollider = 1f;
	public float waitForRemoveRigid = 10f;
	public float waitForDestroy = 2f;

	public float explosiveForce = 350;
	public float durability = 5;
	public float framentsDrag = 10;

	public float xFactor = 1f;
	public float yFactor = 1f;
	public float zFactor = 1f;
	public Transform fragments;
	public GameObject breakParticles;

	public bool mouseClickDestroy;

	private Transform fragmentd;
	private bool broken;

	public CapsUnityLuaBehav luaComp;

	public void OnTriggerEnter (Collider collider)
	{
		if( collider.gameObject.tag == "Ball" )
		{
			triggerBreak();
			luaComp.CallLuaFunc("OnBallHitBoard");
		}
	}

	public void OnMouseDown ()
	{
		if(mouseClickDestroy)
		{
			triggerBreak();
		}
	}

	public void triggerBreak()
	{
		Destroy(transform.Find("object").gameObject);
		Destroy(transform.GetComponent<Collider> ());
		Destroy(transform.GetComponent<Rigidbody> ());
		StartCoroutine(breakObject());
	}
	
	public IEnumerator breakObject ()
	{
		if (!broken)
		{
			if(GetComponent<AudioSource>() != null)
			{
				GetComponent<AudioSource>().Play();
			}
			broken = true;
			if(breakParticles != null)
			{
				breakParticles.SetActive(true);
			}
			// The copy takes this object's position, rotation and local scale.
			fragmentd = Instantiate ( fragments, transform.position, transform.rotation ) as Transform;
			fragmentd.localScale = transform.localScale;
			
			var frags = fragmentd.Find("fragments");
			foreach (Transform child in frags)
			{
				
				child.GetComponent<Rigidbody>().drag = framentsDrag;
				// Random push per axis: x and y each take a value in plus or minus explosiveForce,
				// z one in 0 to explosiveForce, each multiplied by its factor. With the default
				// 350 and factors of 1, the z push lands between 0 and 350. The torque below uses
				// the same ranges, drawn anew.
				child.GetComponent<Rigidbody>().AddForce ( Random.Range ( -explosiveForce, explosiveForce ) * xFactor,  Random.Range ( -explosiveForce, explosiveForce ) * yFactor,  Random.Range ( 0f, explosiveForce ) * zFactor );
				child.GetComponent<Rigidbody>().AddTorque ( Random.Range ( -explosiveForce, explosiveForce ) * xFactor,  Random.Range ( -explosiveForce, explosiveForce ) * yFactor,  Random.Range ( 0f, explosiveForce ) * zFactor );
			}
			
			if (transform.Find("particles") != null)
				transform.Find("particles").GetComponent<ParticleEmitter>().emit = false;
			
			
			// Both coroutines read fragmentd, so they are started only after it has been assigned
			// above.
			StartCoroutine(removeColliders());
			StartCoroutine(removeRigids());
			
			if (waitForDestroy > 0)
			{
				foreach (Transform child in transform)
				{
					if(child.gameObject != breakParticles)
					child.gameObject.SetActive(false);
				}
				yield return new WaitForSeconds ( waitForDestroy );
				Destroy ( fragmentd.gameObject );
				Destroy ( transform.gameObject );
			}
			else if (waitForDestroy <= 0)
			{
				foreach (Transform child in transform)
				{
					if(child.gameObject != breakParticles)
					child.gameObject.SetActive(false);
				}
				// With no positive delay, the fragment copy is not destroyed here, only this
				// object, once the fragments' colliders and rigidbodies have been dealt with.
				yield return new WaitForSeconds ( Mathf.Max ( Mathf.Max ( 1f, waitForRemoveCollider ), waitForRemoveRigid ) );
				Destroy ( transform.gameObject );
			}
		}
	}
	
	public IEnumerator removeRigids ()
	{
		// Runs only for a positive delay that differs from waitForDestroy; otherwise the
		// rigidbodies are left as they are.
		if ( waitForRemoveRigid > 0 && waitForRemoveRigid != waitForDestroy)
		{
			yield return new WaitForSeconds ( waitForRemoveRigid );
			var frags = fragmentd.Find("fragments");
			foreach (Transform child in frags)
			{
				child.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
	}
	
	public IEnumerator removeColliders ()
	{
		if ( waitForRemoveCollider > 0 )
		{
			yield return new WaitForSeconds ( waitForRemoveCollider );
			var frags = fragmentd.Find("fragments");
			foreach (Transform child in frags)
			{
				child.GetComponent<Collider> ().enabled = false;
			}
		}
	}
}
