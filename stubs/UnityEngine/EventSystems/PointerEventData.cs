// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity UI): the event passed to pointer handlers; carries nothing the code reads.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}
