using UnityEngine.UI;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField] private bool m_DetachChildren; // if enabled, then any children will be detached before destruction
        [SerializeField] private float m_TimeOut = 1.0f;// the amount of time to wait before destroying the object


        private void Awake()
        {
            // Invoke runs on scaled time, so while Time.timeScale is 0 the destruction waits;
            // m_TimeOut is in seconds.
            Invoke("DestroyNow", m_TimeOut);
        }


        private void DestroyNow()
        {
            if (m_DetachChildren)
            {
                // Detached children are left in the scene when the object is destroyed.
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
