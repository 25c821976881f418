using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

public class JumpScript : MonoBehaviour
{
		public GUITexture JumpButton;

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
				}
			}

            // Jump is released only when a touch ends over the button.
            if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if(JumpButton.HitTest(Input.GetTouch(i).position))
				{
					CrossPlatformInputManager.SetButtonUp("Jump");
				}
			}
		}
	}
}
