using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Cameras
{
    /// <summary>
    /// Awake expects a Camera among the children and takes its direct parent as the pivot.
    /// </summary>
    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {

        protected Transform m_Cam;                  // the transform of the camera
        protected Transform m_Pivot;                // the point at which the camera pivots around      
        protected Vector3 m_LastTargetPosition;

        /// <summary>
        /// Subclasses that override Awake must call this to get m_Cam and m_Pivot.
        /// </summary>
        protected virtual void Awake()
        {
            // find the camera in the object hierarchy
            m_Cam = GetComponentInChildren<Camera>().transform;
            m_Pivot = m_Cam.parent;
        }
    }
}
