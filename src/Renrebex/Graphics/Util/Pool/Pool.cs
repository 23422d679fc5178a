/*
 * Holds every copy cloned from one PoolObject template and tracks which copies are free through
 * each object's InternalInPool flag. Instantiate clones a copy, registers it and marks it free,
 * and PreCreate repeats that ahead of time. Pop hands out the first free copy or clones a new one.
 * Push takes a copy back, resetting its local transform when a parent is given and setting its
 * enabled and active states. Remove unregisters a copy. InPool and OutsidePool change on every one
 * of these paths, so they match reality only while each copy is pushed once per pop.
 */
using System.Collections.Generic;
using Renrebex.Util;
using UnityEngine;

namespace Renrebex.Graphics.Util.Pool {
	internal class Pool {
		string Name;
		List<PoolObject> PoolObjects;

		/// <summary>
		/// These hold the template's local transform, captured in the constructor. Push reapplies
		/// them only when it is given a parent.
		/// </summary>
		Vector3 InitialPosition;
		Quaternion InitialRotation;
		Vector3 InitialScale;

		/// <summary>
		/// Instances counts every clone ever made and is never decreased, not even by Remove.
		/// </summary>
		int Instances;
		int InPool;
		int OutsidePool;

		public Pool (PoolObject poolObject, int allocateInstanceCount) {
			Name = poolObject.name;
			InitialPosition = poolObject.transform.localPosition;
			InitialRotation = poolObject.transform.localRotation;
			InitialScale = poolObject.transform.localScale;
			PoolObjects = new List<PoolObject> (allocateInstanceCount);
		}

		public string Tag {
			// This returns the runtime class name, not the template's Name, so every pool of the
			// same class gets the same tag.
			get { return GetType ().Name; }
		}

		public bool KeepOnSceneChange { get; private set; }

		public void ToggleObjects(bool active) {
			for (int i = 0; i < PoolObjects.Count; ++i) {
				PoolObjects [i].gameObject.SetActive (active);
			}
		}

		/// <summary>
		/// Deactivates and moves to the specified parent all instances in Pool. Meant to be used 
		/// when changing scenes.
		/// </summary>
		/// <param name="parent">Parent.</param>
		/// <param name="deactivateGameObject">If set to <c>true</c> deactivate game object.</param>
		/// <param name="disableGameObject">If set to <c>true</c> disable game object.</param>
		public void PushAll(Transform parent, bool deactivateGameObject = true, bool disableGameObject = true) {
			for (int i = 0; i < PoolObjects.Count; ++i) {
				PoolObject poolObject = PoolObjects [i];

				// Copies that are already free are skipped. Push would return false for them
				// anyway.
				if (poolObject.InternalInPool) {
					continue;
				}
				Push (poolObject, parent, deactivateGameObject, disableGameObject);
			}
		}

		public override string ToString () {
			return string.Format ("[Pool={0}, Objects={1}, InPoolFree={2}, OutsidePool={3}, CreatedInstances={4}]", 
				Name, PoolObjects.Count, InPool, OutsidePool, Instances);
		}

		public void SetKeepOnSceneChange(bool keepOnSceneChange) {
			KeepOnSceneChange = keepOnSceneChange;
		}

		public PoolObject Instantiate (PoolObject originalPoolObject, Transform parent, bool deactivateGameObject = true) {
			PoolObject poolObject = Object.Instantiate (originalPoolObject);

			// The post-increment numbers copies from zero: the third clone gets index 2.
			int instanceIndex = Instances++;

			if (KeepOnSceneChange) {
				Object.DontDestroyOnLoad (poolObject);
			}

			if (parent != null) {
				poolObject.transform.SetParent (parent, false);
			}

			poolObject.InternalPoolGroup = this;
			poolObject.InternalPoolIndex = instanceIndex;
			poolObject.InternalInPool = true;

			// Re-enable gameObject for object onEnable events to trigger once the object is instantiated.
			poolObject.gameObject.SetActive (false);
			poolObject.gameObject.SetActive (true);

			// deactivate gameObject if we wish to instantiate unactivated
			if (deactivateGameObject) {
				poolObject.gameObject.SetActive (false);

				// disable for all remaining pool objects with deactivated game objects, such that
				// they wouldn't use CPU time in their Update() callbacks.
				poolObject.enabled = false;
			}

			PoolObjects.Add (poolObject);

			// Every new clone counts as free here. Pop relies on this when it creates a copy.
			InPool++;
			poolObject.OnInit ();
			return poolObject;
		}

		public void PreCreate (PoolObject originalPoolObject, int count, Transform parent, bool deactivateGameObject = true) {
			for (int i = 0; i < count; ++i) {
				Instantiate (originalPoolObject, parent, deactivateGameObject);
			}
		}

		PoolObject GetFreeObject () {
			// This is a linear scan that returns the first free copy in creation order, or null
			// when all copies are out.
			for (int i = 0; i < PoolObjects.Count; ++i) {
				PoolObject poolObject = PoolObjects [i];

				if (poolObject.InternalInPool) {
					return poolObject;
				}
			}
			return null;
		}

		public PoolObject Pop (PoolObject originalPoolObject, Transform parent) {
			// Let's first try to find an unused PoolObject to return.
			PoolObject poolObject = GetFreeObject ();


			// A fresh clone is created active, with false passed for deactivateGameObject, because
			// it is handed out straight away.
			if (poolObject == null) {
				// Couldn't find one, let's create a new one.
				poolObject = Instantiate (originalPoolObject, parent, false);
			} else {
				// Found one, re-enable it's GameObject just in case it didn't get deactivated.
				poolObject.gameObject.SetActive (true);

				if (parent != null) {
					poolObject.transform.SetParent (parent, false);
				}
			}

			// When Pop had to clone, Instantiate already raised InPool, so InPool ends where it
			// started and only OutsidePool grows by one.
			InPool--;
			OutsidePool++;

			poolObject.InternalInPool = false;
			poolObject.OnPoolPop ();
			return poolObject;
		}

		public bool Push(PoolObject instance, Transform parent, bool deactivateGameObject = true, bool disableGameObject = true) {
			// Pushing a copy that is already free changes nothing and returns false, which keeps
			// the counters from drifting.
			if (instance.InternalInPool) {
				return false;
			}

			InPool++;
			OutsidePool--;

			instance.InternalInPool = true;

			if (parent != null) {
				Transform instanceTransform = instance.transform;
				if (instanceTransform.parent != parent) {
					instanceTransform.SetParent (parent, false);
				}
				instanceTransform.localPosition = InitialPosition;
				instanceTransform.localRotation = InitialRotation;
				instanceTransform.localScale = InitialScale;
			}

			GameObject instanceGameObject = instance.gameObject;
			// The enabled flag and the active state are set independently. With the defaults, the
			// copy ends up both disabled and inactive.
			instance.enabled = !disableGameObject;

			bool newActiveState = !deactivateGameObject;

			// SetActive is called only when the active state actually has to change.
			if (instanceGameObject.activeSelf != newActiveState) {
				instanceGameObject.SetActive(newActiveState);
			}
			instance.OnPoolPush ();
			return true;
		}

		public void Remove(PoolObject instance) {
			bool removed = PoolObjects.Remove (instance);

			Assert.IsTrue (removed, "Remove -- object mismatch: {0} {1} {2}", instance.name, instance.InternalPoolIndex, ToString ());

			// A removed copy is no longer the pool's, so it leaves the count it stood in.
			if (instance.InternalInPool) {
				InPool--;
			} else {
				OutsidePool--;
			}

			// This clears the copy's link to the pool, so a later Pop can no longer return it.
			// Instances is not reduced.
			instance.InternalPoolGroup = null;
			instance.InternalPoolIndex = -1;
			instance.InternalInPool = false;
		}
	}
}
