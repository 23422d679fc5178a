/*
 * Empty state controller UI with no members beyond its base StateControllerUiBehaviour.
 */
namespace Renrebex.ColorSwitch.States.Scene
{
	public class RestoreProxySceneStateUiController : StateControllerUiBehaviour
	{
	}
}
