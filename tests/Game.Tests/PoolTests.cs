/*
 * Runs one Pool through pre-creation, pops, pushes, removal, PushAll and ToggleObjects, comparing
 * its ToString counters after each step. Counts builds that expected string from objects held,
 * free in the pool, handed out and instances ever created.
 */
using Renrebex.Graphics.Util.Pool;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class PoolTests {
		static string Counts (int objects, int free, int outside, int created) {
			return string.Format ("[Pool=Block, Objects={0}, InPoolFree={1}, OutsidePool={2}, CreatedInstances={3}]", objects, free, outside, created);
		}

		[Fact]
		public void PreCreatePopPushRemoveAndToggleKeepObjectsAndCountersInStep () {
			PoolObject template = new GameObject ("Block").AddComponent<PoolObject> ();
			template.transform.localScale = new Vector3 (2f, 2f, 2f);
			Transform parent = new GameObject ("Parent").transform;
			Pool pool = new Pool (template, 4);

			// Pre-created objects go under the parent inactive: 2 objects, 2 free, 0 out, 2
			// created.
			pool.PreCreate (template, 2, parent);
			Assert.Equal (Counts (2, 2, 0, 2), pool.ToString ());
			Assert.Equal (2, parent.childCount);
			Assert.False (parent.GetChild (0).gameObject.activeSelf);

			PoolObject first = pool.Pop (template, parent);
			PoolObject second = pool.Pop (template, parent);
			// The third pop finds no free object and creates one, giving 3, 0, 3, 3. The first pop
			// reuses the first pre-created child.
			PoolObject third = pool.Pop (template, parent);
			Assert.Same (parent.GetChild (0), first.transform);
			Assert.True (first.gameObject.activeSelf);
			Assert.Equal (Counts (3, 0, 3, 3), pool.ToString ());

			first.transform.localScale = Vector3.one;
			// Pushing the same object twice returns false the second time. The push deactivates
			// and disables the object and resets its scale from 1 back to the template's 2.
			Assert.True (pool.Push (first, parent));
			Assert.False (pool.Push (first, parent));
			Assert.False (first.gameObject.activeSelf);
			Assert.False (first.enabled);
			Assert.Equal (new Vector3 (2f, 2f, 2f), first.transform.localScale);
			Assert.Equal (Counts (3, 1, 2, 3), pool.ToString ());
			// The pushed object is the one handed out again, even with a null parent.
			Assert.Same (first, pool.Pop (template, null));

			// Remove lowers the held count but not the created count: 2, 0, 2, 3.
			pool.Remove (third);
			Assert.Equal (Counts (2, 0, 2, 3), pool.ToString ());

			// PushAll takes back both outstanding objects, leaving 2 free and 0 out.
			pool.PushAll (parent);
			Assert.Equal (Counts (2, 2, 0, 3), pool.ToString ());
			Assert.False (second.gameObject.activeSelf);

			pool.ToggleObjects (true);
			Assert.True (first.gameObject.activeSelf && second.gameObject.activeSelf);
		}
	}
}
