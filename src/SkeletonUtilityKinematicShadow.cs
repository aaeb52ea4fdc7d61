/*
 * Builds a physics copy of this skeleton and mirrors its motion back onto the original. Start
 * clones the object and removes joints, rigidbodies and colliders from the original, so only the
 * clone simulates. It then pairs each clone bone that has a Rigidbody with the original bone of
 * the same name. Each FixedUpdate drives the clone's root rigidbody to the original's pose and
 * copies every paired clone bone's local position and rotation onto the original bone.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkeletonUtilityKinematicShadow : MonoBehaviour {
	public Transform parent;
	Dictionary<Transform, Transform> shadowTable;
	GameObject shadowRoot;
	public bool hideShadow = true;

	void Start () {
		shadowRoot = (GameObject)Object.Instantiate(gameObject);
		if(hideShadow) shadowRoot.hideFlags = HideFlags.HideInHierarchy;
		
		if(parent == null) {
			shadowRoot.transform.parent = transform.root;
		} else {
			shadowRoot.transform.parent = parent;
		}
		
		shadowTable = new Dictionary<Transform, Transform>();
		// Removes this script from the clone so the clone does not run this Start and spawn yet
		// another copy.
		Destroy(shadowRoot.GetComponent<SkeletonUtilityKinematicShadow>());
		
		shadowRoot.transform.position = transform.position;
		shadowRoot.transform.rotation = transform.rotation;
		
		//move all its ankors depending on the object scale
		Vector3 tmp = transform.TransformPoint(Vector3.right);
		// dist is the world length of one local x unit, which is the object's effective x scale;
		// for example, a scale of 0.01 gives 0.01. The clone's scale is reset to one, so every
		// connected anchor is multiplied by dist to compensate.
		float dist = Vector3.Distance(transform.position, tmp);
		shadowRoot.transform.localScale = Vector3.one;
		Joint[] joints = shadowRoot.GetComponentsInChildren<Joint>();
		foreach(Joint j in joints) {
			j.connectedAnchor *= dist;
		}
		
		// These removals run after the clone was made, so the clone keeps its joints, rigidbodies
		// and colliders.
		Joint[] sch = GetComponentsInChildren<Joint>();
		foreach(Joint j in sch) {
			Destroy(j);
		}
		
		Rigidbody[] srb = GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody r in srb) {
			Destroy(r);
		}
		
		Collider[] scol = GetComponentsInChildren<Collider>();
		foreach(Collider c in scol) {
			Destroy(c);
		}
		
		SkeletonUtilityBone[] dr = shadowRoot.GetComponentsInChildren<SkeletonUtilityBone>();
		SkeletonUtilityBone[] sr = GetComponentsInChildren<SkeletonUtilityBone>();
		foreach(SkeletonUtilityBone sbone in sr) {
			// The root is skipped because FixedUpdate moves it separately through the clone's root
			// rigidbody.
			if(sbone.gameObject == gameObject) continue;
			foreach(SkeletonUtilityBone dbone in dr) {
				if(dbone.GetComponent<Rigidbody>() == null) continue;
				if(dbone.boneName == sbone.boneName) {
					shadowTable.Add(dbone.transform, sbone.transform);
					break;
				}
			}
		}

		// The clone's SkeletonUtilityBone components are destroyed only after pairing, because the
		// pairing loop needs their boneName.
		foreach(SkeletonUtilityBone bone in dr) {
			Destroy(bone);
		}
	}

	void FixedUpdate() {
		shadowRoot.GetComponent<Rigidbody>().MovePosition(transform.position);
		shadowRoot.GetComponent<Rigidbody>().MoveRotation(transform.rotation);

		foreach(KeyValuePair<Transform,Transform> pair in shadowTable) {
			pair.Value.localPosition = pair.Key.localPosition;
			pair.Value.localRotation = pair.Key.localRotation;
		}
	}
}
