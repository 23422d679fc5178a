/*
 * Names two pool reset strategies for Unity objects: eager and lazy.
 */
using UnityEngine;

namespace Renrebex.Util.Collection
{
	public enum UnityObjectsPoolResetStrategy
	{
		EAGER,
		LAZY
	}
}
