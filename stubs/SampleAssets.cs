// Stand-in for Unity's sample assets (UnitySampleAssets): the cross-platform input manager's
// virtual buttons and a plain third-person character controller.
using System.Collections.Generic;
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly HashSet<string> buttons = new HashSet<string>();

		public static void SetButtonDown(string name)
		{
			buttons.Add(name);
		}

		public static void SetButtonUp(string name)
		{
			buttons.Remove(name);
		}

		public static bool GetButton(string name) => buttons.Contains(name);
	}
}

namespace UnitySampleAssets.Characters.ThirdPerson
{
	/// <summary>Moves its object by move times Time.deltaTime; no animation, crouch or jump.</summary>
	public class ThirdPersonCharacter : MonoBehaviour
	{
		public void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos)
		{
			transform.position = transform.position + move * Time.deltaTime;
		}
	}
}
