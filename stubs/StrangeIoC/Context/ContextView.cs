// Stand-in for StrangeIoC's ContextView: the MonoBehaviour that holds a context; views find their context through it.
using UnityEngine;

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public Context context { get; set; }
    }
}
