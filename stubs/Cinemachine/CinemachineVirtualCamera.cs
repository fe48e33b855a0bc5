// Stand-in for Cinemachine.CinemachineVirtualCamera (Cinemachine): a plain holder of its lens; drives no camera.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public LensSettings m_Lens = new LensSettings { OrthographicSize = 5f };
    }
}
