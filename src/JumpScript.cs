using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

public class JumpScript : MonoBehaviour
{
		public GUITexture JumpButton;
		int JumpFingerId;

		void Start ()
		{
	
		}

		void Update ()
		{
		for(var i = 0; i < Input.touchCount; i++)
		{	
			// Press and release are checked separately for each touch.
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(JumpButton.HitTest(Input.GetTouch(i).position))
				{
					CrossPlatformInputManager.SetButtonDown("Jump");
					JumpFingerId = Input.GetTouch(i).fingerId;
				}
			}

            // Jump is released when the touch that pressed it ends, over the button or off it.
            if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if(Input.GetTouch(i).fingerId == JumpFingerId)
				{
					CrossPlatformInputManager.SetButtonUp("Jump");
				}
			}
		}
	}
}
