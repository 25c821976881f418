using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        public Transform target;                                                              // The target object to follow
        public Vector3 offset = new Vector3(0f, 7.5f, 0f);                                    // The offset from the target object

        /// <summary>
        /// Runs after every Update, so the target's movement this frame is already applied. The
        /// offset is in world space and ignores the target's rotation.
        /// </summary>
        private void LateUpdate()
        {
            transform.position = target.position + offset;
        }
    }
}
